/*
 * Shows sweep results as a list that scrolls up one round at a time. SetData stores the result
 * list and starts SweepCoroutine. The level-sweep overload also appends a final round built from
 * the extra rewards, and the other overload copies the player's real level and exp into
 * LevelSweepWndInstance. Every 0.5 seconds the coroutine advances currentRound, tweens the grid
 * and disables row colliders; for level sweeps it also adds simulated exp and updates the shard
 * counter. Afterwards colliders are re-enabled and the confirm button appears, plus sweep-again
 * for level sweeps. The simulated level and exp live on LevelSweepWndInstance and are shared with
 * UpdateLevel and UpdateEXP.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
public class UILevelSweepWndComponent : BaseWinPanel
{
	private List<RewardItems> _ExtraItemList;
	private int _spaceId;
	private List<ClearSpaceResultProperty> _sweepResult;
	private GameObject _closeBtn;
	private UIDragPanelOptimise dragPanel;
	private GameObject Grid;
	private GameObject ConfirmBtn;
	private GameObject SweepAgainBtn;
	private UIProgressBar LevelExpSlider;
	private UILabel LevelLabel;
	private UILabel ProgressLabel;
	private UILevelSweepWnd.SweepType sweepType;
	private UILevelSweepSuiPianContainerComponent suiPianContainerComponent;
	private SpaceStruct spaceStruct;
	private int currentRound;
	private int maxRound;

    /// <summary>
    /// Read by the sweep-again button: 0 repeats the sweep through the level info window, 1 through
    /// the activity window.
    /// </summary>
    public static int SwpeepType = 0;
    public override void Show() 
    {
        base.Show();
    }
	public override void Hide()
	{
		base.Hide();
	}      
	public override void AddReference()
	{ 
		// References are looked up once per controller; later calls return early.
		if(_GetController().IsInit)
			return;
		
		base.AddReference();		
		_closeBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		dragPanel = transform.Find("AnchorCenter/ScrollView").GetComponent<UIDragPanelOptimise>();
		Grid = transform.Find("AnchorCenter/ScrollView/Grid").gameObject;
		ConfirmBtn= transform.Find("AnchorCenter/ConfirmBtn").gameObject;
		SweepAgainBtn=transform.Find("AnchorCenter/SweepAgainBtn").gameObject;
		LevelExpSlider=transform.Find("AnchorCenter/ExpContainer/LevelBar").GetComponent<UIProgressBar>();
		LevelLabel = transform.Find("AnchorCenter/ExpContainer/LevelLabel").GetComponent<UILabel>();
		ProgressLabel = transform.Find("AnchorCenter/ExpContainer/LevelBar/ProgressLabel").GetComponent<UILabel>();
		GameObject suiPianContainerGameObject = transform.Find("AnchorCenter/SuiPianContainer").gameObject;
		suiPianContainerComponent = suiPianContainerGameObject.GetComponent<UILevelSweepSuiPianContainerComponent>();
		// The shard container may already carry its component from the prefab; it is added here
		// otherwise, and init runs either way.
		if(suiPianContainerComponent == null)
		{
			suiPianContainerComponent=suiPianContainerGameObject.AddComponent<UILevelSweepSuiPianContainerComponent>();
		}
		suiPianContainerComponent.init();
		suiPianContainerComponent.gameObject.SetActive(false);
		transform.localPosition= new Vector3(0f,0f,-1000f);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
		UIEventListener.Get(ConfirmBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(SweepAgainBtn).onClick = _SweepAgainBtnOnClick;
    }

    public override void RemoveEventListener()
	{
        base.RemoveEventListener();
	}

    /// <summary>
    /// The result list is kept by reference and the extra round is appended to it, so the caller's
    /// list grows by one. The level and exp shown are whatever LevelSweepWndInstance already holds.
    /// </summary>
    public void SetData(uint SpaceID, List<ClearSpaceResultProperty> ClearSpaceResultList,List<RewardItems> ExtraRewardItemList)
	{
		sweepType=UILevelSweepWnd.SweepType.SWEEP_LEVEL;
		_ExtraItemList=ExtraRewardItemList;
		_spaceId = (int)SpaceID;
		_sweepResult = ClearSpaceResultList;
		spaceStruct = ViSealedDB<SpaceStruct>.Data(_spaceId);
		var ClearSpaceResultProperty=new ClearSpaceResultProperty();
		ClearSpaceResultProperty.BattleDropPropertyList=new List<BattleDropProperty>();
		// Each extra reward becomes one drop in a single added round, so 5 sweeps show 6 rows.
		for (int i = 0;i<ExtraRewardItemList.Count; i++)
		{
			var dropProperty = new BattleDropProperty();
			dropProperty.ItemType=ExtraRewardItemList[i].ItemType;
			dropProperty.ItemID=ExtraRewardItemList[i].ItemID;
			dropProperty.ItemCount=ExtraRewardItemList[i].ItemCount;
			ClearSpaceResultProperty.BattleDropPropertyList.Add(dropProperty);
		}
		_sweepResult.Add(ClearSpaceResultProperty);
		suiPianContainerComponent.SetData(_spaceId);
		StartCoroutine(SweepCoroutine());
    }

	public virtual void SetData (UILevelSweepWnd.SweepType sweepType,List<ClearSpaceResultProperty> ClearSpaceResultList)
	{
		this.sweepType = sweepType;
		_sweepResult = ClearSpaceResultList;
		AllWndInstance.Instance.LevelSweepWndInstance.level = Player.LocalPlayer.Property.Level.Value;
		AllWndInstance.Instance.LevelSweepWndInstance.exp = Player.LocalPlayer.Property.Exp.Value;
		StartCoroutine(SweepCoroutine());
	}


	IEnumerator SweepCoroutine()
	{
		UpdateLevel();                  
		UpdateEXP(0);
		ConfirmBtn.SetActive(false);
		SweepAgainBtn.SetActive(false);
		// maxRound counts every row, including the appended extra-reward round for level sweeps.
		maxRound=_sweepResult.Count;
		currentRound=0;
		if(_sweepResult.Count < 3)
		{
			dragPanel.Begin(_sweepResult, _OnRefreshItemCallback,0,0,0);
		}
		else
		{
			dragPanel.Begin(_sweepResult, _OnRefreshItemCallback,2,0,0);
		}
		yield return null;
		// The grid starts two row margins below y 182, and each round moves it up by one margin.
		Grid.transform.localPosition = new Vector3(0,182,0) + new Vector3(0,-1*dragPanel.GetGCMargin(),0) * 2;
		while (currentRound <  maxRound)
		{
			currentRound++;
			// The last round moves 30 units further than the others.
			if(currentRound == maxRound)
			{
				iTween.MoveTo(Grid,iTween.Hash("position",Grid.transform.localPosition + new Vector3(0,dragPanel.GetGCMargin()+30,0),"time",0.15f,"easetype",iTween.EaseType.easeInCubic,"islocal",true));
			}
			else
			{
				iTween.MoveTo(Grid,iTween.Hash("position",Grid.transform.localPosition + new Vector3(0,dragPanel.GetGCMargin(),0),"time",0.15f,"easetype",iTween.EaseType.easeInCubic,"islocal",true));
			}
			dragPanel.UpdateCurPosIndex();
			dragPanel.ExChangeGCGameObjectAndUpdateData(false);
			// Colliders in the panel's items are turned off each round, including items just
			// exchanged in, so rows cannot be tapped while scrolling; they are turned back on
			// after the loop.
			var boxColliders = dragPanel.Gc.GetComponentsInChildren<BoxCollider>();
			foreach(var collider in boxColliders)
			{
				collider.enabled = false;
			}
			if (sweepType == UILevelSweepWnd.SweepType.SWEEP_LEVEL)
			{
				// The last round gets no exp, since for level sweeps it is the extra-reward round;
				// e.g. 5 sweeps plus one extra row give maxRound 6 and five additions of TiliCost
				// * MultipleTeam.
				if(currentRound<maxRound)
				{
					UpdateEXP(spaceStruct.TiliCost*ConstValue.MultipleTeam.Value);
				}
				if(suiPianContainerComponent.itemStruct != null)
				{
					int rewardCount = 0;
					// The shard counter gets the matching drop total of the round just shown,
					// including the extra round; e.g. drops of 2 and 1 of the tracked item give 3.
					ClearSpaceResultProperty SpaceResultProperty = _sweepResult[currentRound-1];
					for(int i =0;i<SpaceResultProperty.BattleDropPropertyList.Count;i++)
					{
						if(SpaceResultProperty.BattleDropPropertyList[i].ItemID == suiPianContainerComponent.itemStruct.ID)
						{
							rewardCount += (int)SpaceResultProperty.BattleDropPropertyList[i].ItemCount;
						}
					}
					suiPianContainerComponent.UpdateRewardCount (rewardCount);
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
		var componentList = dragPanel.Gc.GetComponentsInChildren<BoxCollider>();

		foreach(var component in componentList)
		{
			component.enabled = true;
		}
		ConfirmBtn.SetActive(true);
		if (sweepType == UILevelSweepWnd.SweepType.SWEEP_LEVEL)
			SweepAgainBtn.SetActive(true);
		
		// The level info window's challenge count is refreshed only if that window has a
		// component.
		if(AllWndInstance.Instance.LevelInfoWndInstance.Comp!=null)
		{
			AllWndInstance.Instance.LevelInfoWndInstance.Comp.UpDateChallengeCount();
		}
		yield return null;
	}
	/// <summary>
	/// Rows get their component lazily, and init runs only when it is added; currentRound and
	/// maxRound are passed so each row can reflect how far the animation has reached.
	/// </summary>
	void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel,int index,GameObject go,object dataElement)
	{
		UILevelSweepRoundResultComponent levelSweepRoundResultComponent = go.GetComponent<UILevelSweepRoundResultComponent>();
		if(levelSweepRoundResultComponent == null)
		{
			levelSweepRoundResultComponent=go.AddComponent<UILevelSweepRoundResultComponent>();
			levelSweepRoundResultComponent.init();
		}
		levelSweepRoundResultComponent.SetData(index,_sweepResult[index],currentRound,maxRound,sweepType);
    }

	private void _CloseBtnOnClick(GameObject go)
	{
		_ClientClose();
		_GetController().GetParent().Back();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24],150);
		if(sweepType == UILevelSweepWnd.SweepType.SWEEP_LEVEL)
		{
			AllWndInstance.Instance.MainWndInstance.CheckTeamLevelUp();
		}else if(sweepType == UILevelSweepWnd.SweepType.SWEEP_TOWER)
		{
			ReceiveDataCraftBattleProperty battleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
			int enemyIndex = battleProperty.EnemyIndex.Value;
			int mulitple = 0;
            // Counts floors with CraftType 3 from LastBattleFloor up to, not including,
            // EnemyIndex; e.g. 10 and 13 check floors 10, 11 and 12, and any hit opens the tower
            // buff window.
            for(int i=AllWndInstance.Instance.TowerEntranceWndInstance.LastBattleFloor;i<enemyIndex;++i)
            {
                CraftSpace spaceData = ViSealedDB<CraftSpace>.Data(i);
                if(spaceData.CraftType == 3)
				{
					mulitple++;
				}
			}
			if(mulitple > 0)
			{		
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF);
			}
		}
	}
	private void _SweepAgainBtnOnClick(GameObject go)
	{
		// When the parent is the level info or activity window, SwpeepType picks which one repeats
		// the sweep, and any other value does nothing; otherwise the item track window sweeps its
		// stored space ID.
		if(_GetController().GetParent() == AllWndInstance.Instance.LevelInfoWndInstance || _GetController().GetParent() == AllWndInstance.Instance.ActivityWndWndInstance)
		{
            if(UILevelSweepWndComponent.SwpeepType == 0)
			AllWndInstance.Instance.LevelInfoWndInstance.Comp.Sweep(AllWndInstance.Instance.LevelInfoWndInstance.Comp.isVipSweep,_GetController());
            else if (UILevelSweepWndComponent.SwpeepType == 1)
            {
                AllWndInstance.Instance.ActivityWndWndInstance.Comp.OnClickMopUp(null);
            }
		}
		else
		{
			AllWndInstance.Instance.UIItemTrackWndInstance.SweetSpace(AllWndInstance.Instance.UIItemTrackWndInstance.sweepSpaceId,1,_GetController());
		}
	}

    public void UpdateLevel()
    {
		LevelLabel.text = string.Format("Lv.{0}",AllWndInstance.Instance.LevelSweepWndInstance.level);
    }

	/// <summary>
	/// At most one level-up happens per call: exp above the current TeamExp carries over once, and
	/// the bar then uses the new level's TeamExp; e.g. level 10 needing 100, with exp 90 plus 30,
	/// becomes level 11 with exp 20.
	/// </summary>
	public void UpdateEXP(int addExp=0)
	{
		LevelStruct data = ViSealedDB<LevelStruct>.Data(AllWndInstance.Instance.LevelSweepWndInstance.level);
		AllWndInstance.Instance.LevelSweepWndInstance.exp+=addExp;

		if(AllWndInstance.Instance.LevelSweepWndInstance.exp>=data.TeamExp)
		{
			AllWndInstance.Instance.LevelSweepWndInstance.level++;
			AllWndInstance.Instance.LevelSweepWndInstance.exp -= data.TeamExp;
			//更新人物等级
            data = ViSealedDB<LevelStruct>.Data(AllWndInstance.Instance.LevelSweepWndInstance.level);
			UpdateLevel();
		}
        // The max-level check uses the player's real level, not the simulated one.
        if (Player.LocalPlayer.Property.Level.Value >= ConstValue.TeamLevelMax.Value)
        {           
            ProgressLabel.text = ViSealedDB<UITextStruct>.Data(107340).Name;
            LevelExpSlider.value = 1f;
        }
        else
        {
            LevelExpSlider.value = AllWndInstance.Instance.LevelSweepWndInstance.exp / (float)data.TeamExp;
            ProgressLabel.text = string.Format("{0}/{1}", AllWndInstance.Instance.LevelSweepWndInstance.exp, data.TeamExp);
        }
    }
  
}
