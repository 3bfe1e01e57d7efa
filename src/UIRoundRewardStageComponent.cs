/*
 * Drives a rank-reward panel with five stage buttons, each bound to a RoundFightStruct ID from 2
 * to 6. ShowDilog runs from Show: it resolves the player's current tier from their round-fight
 * score, wires the stage buttons, and selects the stage for that tier. Each click goes through
 * OnClickStage, which updates the bottom area, sets the claim button state and rebuilds the reward
 * item grid. A claim is sent to the server, and the reward-list change callback re-runs the stage
 * setup to refresh the buttons. UIRoundRewardStageWnd locates or creates the component, and
 * UIRoundRewardWnd forwards data to a separate reward component.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoundRewardStageComponent : BaseWinPanel
{
	// 当前玩家状态 
	RoundFightStruct mRoundFightStruct;
	int _rewardStatus; // 0:不能领取;1可领取;2已领取
	RewardStruct _rewardStruct;
	/// <summary>
	/// ID of the stage the player has selected, taken from the clicked button's listener parameter;
	/// OnClickGetReward sends it as the claim request.
	/// </summary>
	int mRandkID;

	public UIGrid _itemGrid;

	Transform AnchorCenter;
	UILabel WinCountLabel;
	/// <summary>
	/// Five stage slots, matched to the StageList/Stage1..Stage5 children.
	/// </summary>
	Transform[] StageTrans = new Transform[5];
	UISprite StageIcon;
	UILabel StageName;
	GameObject StageIndicator;
	GameObject RewardButton;
	GameObject SelectStage;
	UILabel RewardTimeLabel;
	GameObject Effect_jinshen_G;
	public bool mIsLevelUp;

	List<GameObject> listItems = new List<GameObject>();

	// 领取奖励
    ViAsynCallback<ViReceiveDataNode, System.Object> _RoundWeekScoreCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();

	

	public void showLevelUp(bool on)
	{
		if (on)
		{
			Effect_jinshen_G.SetActive(true);
		}
	}

	public override void DeleteEventListener()
	{

		base.DeleteEventListener();
	}

   public void _BackBtnOnClick(GameObject go)
	{
		CloseWnd();
	}

	void CloseWnd()
	{
		_GetController().GetParent().Back();
		AllWndInstance.Instance.CheLunZhanWnd.RereshBottom();
	}

	public override void Show()
	{
		base.Show();
		// Moves the window root to a local z of -600.
		_GetController().WndRootGameobject.transform.localPosition=new Vector3(0,0,-600);
		ShowDilog();
	}

	/// <summary>
	/// Returns the first table row whose inclusive [NeedScoreMin, NeedScoreMax] range holds the
	/// score, or null if none does. Rows with NeedScoreMax 0 are skipped, because such a range
	/// could only match a score of exactly 0.
	/// </summary>
	public RoundFightStruct GetRoundFightIDByScorce(int score)
	{
		foreach(var it in ViSealedDB<RoundFightStruct>.Datas)
		{
			if(it.NeedScoreMax == 0) continue;
			if(it.NeedScoreMin <= score && it.NeedScoreMax >= score)
			{
				return it;
			}
		}
		return null;
	}

	public void OnClickStage(GameObject go)
	{
		// SelectStage must already refer to a stage, because its highlight is switched off before
		// the clicked stage replaces it.
		SelectStage.transform.Find("ChosenEffect").gameObject.SetActive(false);
		SelectStage = go;
		mRandkID = (int)UIEventListener.Get(go).parameter;
		if(mRoundFightStruct.ID == mRandkID)
		{
			StageIndicator.SetActive(true);
		}
		else
		{
			StageIndicator.SetActive(false);
		}
		
		RoundFightStruct roundFightStruct = ViSealedDB<RoundFightStruct>.Data(mRandkID);
		_rewardStruct = roundFightStruct.WeekRewardID.PData;
		// Icon names are offset by one from the ID: ID 3 gives "paiweitubiao02".
		StageIcon.spriteName = "paiweitubiao0" + (mRandkID-1);
		StageName.text = roundFightStruct.Name;
		
		SelectStage.transform.Find("ChosenEffect").gameObject.SetActive(true);
		
		UIEventListener.Get(RewardButton).onClick = OnClickGetReward;
		
		// The reward list is keyed by the stage ID wrapped as a stream key. A missing entry or a
		// stored 0 both mean the reward is not yet claimed.
		ViStreamUInt32 stream = new ViStreamUInt32((uint)mRandkID);
		ReceiveDataUInt32Property p;
		uint roundWeekScoreReward = 0;
		int status = 0;
		if(Player.LocalPlayer.Property.RoundWeekScoreRewardList.TryGetValue(stream,out p))
		{			
			roundWeekScoreReward = p.Value.Value;
		}
		
		go.transform.Find("Tip").gameObject.SetActive(false);
		// Status 0 means the tier is not reached. Status 1 means it is reached and unclaimed, and
		// status 2 means already claimed. Example: the player's tier is ID 4, and they click ID 3
		// with no entry, so 4 >= 3 gives status 1. The button is enabled and the Tip marker shows.
		if(mRoundFightStruct.ID >= mRandkID)
		{
			if (roundWeekScoreReward == 0)
			{
				status = 1;
			}
			else
			{
				status = 2;
			}
		}
		
		// The button starts hidden and becomes visible only for status 1 or 2, so unreached stages
		// show no button.
		RewardButton.SetActive(false);
		if(status == 0)
		{			
			RewardButton.GetComponent<BoxCollider>().enabled = false;						
			RewardButton.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(102010);
		}
		else if(status==1)
		{
			RewardButton.GetComponent<BoxCollider>().enabled = true;	
			RewardButton.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(102020);
			RewardButton.GetComponent<UIButton>().isEnabled = true;		
			RewardButton.SetActive(true);
			go.transform.Find("Tip").gameObject.SetActive(true);
		}
		else
		{
			RewardButton.GetComponent<BoxCollider>().enabled = false;	
			RewardButton.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(102030);
			RewardButton.GetComponent<UIButton>().isEnabled = false;	
			RewardButton.SetActive(true);
		}
		initView();
	}

	private void RefreshAllStagePrefabRedDotTipForGetRewardBtn()
	{
		for (int i = 0; i < 5; i++)
		{
			// Rebuilds the same stage bindings as ShowDilog. It runs when the claimed-reward list
			// changes, so the current tier's stage is selected again and its button state is
			// recomputed.
			StageTrans[i] = AnchorCenter.Find("StageList/Stage" + (i + 1));
			GameObject StageItem = StageTrans[i].gameObject;
			StageItem.transform.Find("Effect_jinsheng_qingtong").gameObject.SetActive(false);
			if (i == 0)
			{
				SelectStage = StageItem;
			}
			// Stage i maps to ID i + 2. The stage whose ID equals the player's tier gets the level
			// effect and becomes the selection; otherwise the first stage stays selected.
			if (i + 2 > mRoundFightStruct.ID)
			{
			}
			else if (i + 2 == mRoundFightStruct.ID)
			{
				SelectStage = StageItem;
				SelectStage.transform.Find("Effect_jinsheng_qingtong").gameObject.SetActive(true);
			}
			UIEventListener.Get(StageItem).parameter = i + 2;
			UIEventListener.Get(StageItem).onClick = OnClickStage;
			RoundFightStruct roundFightStruct = ViSealedDB<RoundFightStruct>.Data(i + 2);
			StageItem.transform.Find("StageName").GetComponent<UILabel>().text = roundFightStruct.Name;
			StageItem.transform.Find("StageLabel").GetComponent<UILabel>().text = _GetTextName(102040) + roundFightStruct.NeedScoreMin;
		}
		OnClickStage(SelectStage);
	}

	/// <summary>
	/// Lookups run in a set order. The stage loop sets SelectStage, and the Bottom widgets are
	/// fetched before OnClickStage, which writes into them.
	/// </summary>
	public void ShowDilog()
	{
		AnchorCenter = transform.Find("AnchorCenter");
		WinCountLabel = AnchorCenter.Find("WinCountHeader/WinCountLabel").GetComponent<UILabel>();
		RewardTimeLabel = AnchorCenter.Find("RewardNotice/RewardTimeLabel").GetComponent<UILabel>();
		RewardTimeLabel.text = _GetTextName(1839);
		Effect_jinshen_G = transform.Find("Effect_jinshen_G").gameObject;
		WinCountLabel.text = Player.LocalPlayer.Property.RoundFightScore.Value.ToString();
		// The tier is derived from the raw score. Its ID decides which stages count as reached.
		mRoundFightStruct = GetRoundFightIDByScorce((int)Player.LocalPlayer.Property.RoundFightScore);
		for (int i = 0; i < 5; i++)
		{
			StageTrans[i] = AnchorCenter.Find("StageList/Stage" + (i + 1));
			GameObject StageItem = StageTrans[i].gameObject;
			StageItem.transform.Find("Effect_jinsheng_qingtong").gameObject.SetActive(false);
			if (i == 0)
			{
				SelectStage = StageItem;
			}
			if (i + 2 > mRoundFightStruct.ID)
			{
			}
			else if (i + 2 == mRoundFightStruct.ID)
			{
				SelectStage = StageItem;
				SelectStage.transform.Find("Effect_jinsheng_qingtong").gameObject.SetActive(true);
			}
			UIEventListener.Get(StageItem).parameter = i + 2;
			UIEventListener.Get(StageItem).onClick = OnClickStage;
			RoundFightStruct roundFightStruct = ViSealedDB<RoundFightStruct>.Data(i + 2);
			StageItem.transform.Find("StageName").GetComponent<UILabel>().text = roundFightStruct.Name;
			StageItem.transform.Find("StageLabel").GetComponent<UILabel>().text = _GetTextName(102040) + roundFightStruct.NeedScoreMin;
		}
		Transform Bottom = AnchorCenter.Find("Bottom");
		StageIcon = Bottom.Find("StageIcon").GetComponent<UISprite>();
		StageName = Bottom.Find("StageName").GetComponent<UILabel>();
		StageIndicator = Bottom.Find("StageIndicator").gameObject;
		RewardButton = Bottom.Find("RewardButton").gameObject;
		_itemGrid = Bottom.Find("RewardGrid").GetComponent<UIGrid>();
		OnClickStage(SelectStage);
		UIEventListener.Get(transform.Find("CloseBtn").gameObject).onClick = _BackBtnOnClick;
		// mIsLevelUp must be set before Show to play the level-up effect on opening.
		if (mIsLevelUp)
		{
			Effect_jinshen_G.SetActive(true);
		}
	}

	public void OnClickGetReward(GameObject go)
	{
		// The button is hidden at once. It comes back through the reward-list callback, which
		// re-evaluates every stage.
		PlayerCellInvoker.PlayerRequestReceiveScoreReward(Player.LocalPlayer, (uint)mRandkID);
		RewardButton.SetActive(false);
	}

	void initView()
	{
		// Destroys the previous reward icons and detaches the remaining grid children, so the new
		// list alone fills the grid before Reposition lays it out.
		if (listItems != null)
		{
			foreach (GameObject go in listItems)
			{
				GameObject.Destroy(go);
			}
			listItems = null;
		}
		_itemGrid.transform.DetachChildren();
		listItems = UICommonItemHeadComponent.createItemList(_itemGrid.transform, _rewardStruct,true, false);
		for (int i = 0; i < listItems.Count; i++)
		{
			GameObject listItem = listItems[i];
			listItem.SetActive(true);
			// Scale and position are reset so the grid's Reposition alone controls the layout.
			listItem.transform.localScale = Vector3.one;
			listItem.transform.localPosition = new Vector3(0, 0, 0);
		}
		_itemGrid.Reposition();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		// Any change to the claimed-reward list runs _RoundWeekScoreUpdated until
		// RemoveEventListener ends the callback.
		Player.LocalPlayer.Property.RoundWeekScoreRewardList.CallbackList.Attach(_RoundWeekScoreCallback, _RoundWeekScoreUpdated);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_RoundWeekScoreCallback.End();
	}

	void _RoundWeekScoreUpdated(uint eventID, ViReceiveDataNode node, System.Object oldValue)
	{
		RefreshAllStagePrefabRedDotTipForGetRewardBtn();
	}
}

public class UIRoundRewardStageWnd : ViewController
{
	private UIRoundRewardStageComponent			_comp;
	public  UIRoundRewardStageComponent Comp { get { return _comp; } }

	public UIRoundRewardStageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}
	
	/// <summary>
	/// Only turns the level-up effect on; a false argument leaves it in its current state.
	/// </summary>
	public void SetDate(bool shenji)
	{
		_comp.showLevelUp(shenji);
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Back()
	{
		base.Back();
	}

	public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
	{
		base.SwitchToChild(type);
	}

	public  void _OnCloseCallBack()
   {
		_comp._BackBtnOnClick(null);
   }

	public override void AddReference()
	{
		// Reuses the component on the "Anchors" child, or adds one, then registers it as this
		// window's sub-panel.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoundRewardStageComponent>();
		if (null == _comp)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoundRewardStageComponent>();
		}
		AddSubPanel(_comp);
	}
}

public class UIRoundRewardWnd : ViewController
{
	private UIRoundRewardCompent _comp;
	public UIRoundRewardCompent Comp { get { return _comp; } }

	public UIRoundRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Back()
	{
		base.Back();
	}

	public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
	{
		base.SwitchToChild(type);
	}

	public  void _OnCloseCallBack()
   {
		_comp._BackBtnOnClick(null);
   }

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoundRewardCompent>();
		if (null == _comp)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoundRewardCompent>();
		}
		AddSubPanel(_comp);
	}

	/// <summary>
	/// Forwarded only when AddReference has already bound the component; otherwise the call does
	/// nothing.
	/// </summary>
	public void SetData(int randId, int rewardStatus, RewardStruct rewardStruct, UIDelegate.Dele<System.Collections.ArrayList> callBack = null, System.Collections.ArrayList callBackData = null,UIDelegate.Dele<System.Collections.ArrayList> callBack2= null, System.Collections.ArrayList callBackData2 = null)
	{
		if (_comp != null)
		{
			_comp.SetData(randId, rewardStatus, rewardStruct, callBack, callBackData, callBack2,callBackData2);
		}
	}
}
