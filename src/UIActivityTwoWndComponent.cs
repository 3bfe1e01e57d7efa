/*
 * Activity dungeon entry panel. SetData stores the chosen activity space and its reward table,
 * looks up the player's record for that activity, and builds the view. That view holds reward item
 * heads, the boss model, the stamina cost, the texts and the remaining-attempts count. The fight
 * button checks attempts, level and stamina in that order before handing the space to the
 * formation window.
 */
using UnityEngine;

public class UIActivityTwoWndComponent : BaseWinPanel
{
	private ActivitySpace space;
	private ActivityRewardStruct activityRewardStruct;
	private SpaceStruct spaceStruct;

	private ReceiveDataActivityProperty receiveDataActivityProperty;
	private GameObject avatarModel;

	private GameObject _fightBtn;
	private UILabel NameLabel;
	private UIGrid Grid;
	private GameObject AvatarContainer;
	private UILabel TiLiCostLabel;
	private UILabel RecommendLabel;
	private UILabel TalkLabel;
	private UILabel LevelCountLabel;

	#region 初始化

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
		base.AddReference();

		// All widgets are found by fixed paths under "AnchorCenter". A renamed node makes the
		// lookup throw.
		_fightBtn = transform.Find("AnchorCenter/FightBtn").gameObject;
		NameLabel = transform.Find("AnchorCenter/NameLabel").GetComponent<UILabel>();
		Grid = transform.Find("AnchorCenter/RolePanel/Grid").GetComponent<UIGrid>();
		AvatarContainer = transform.Find("AnchorCenter/AvatarContainer").gameObject;
		TiLiCostLabel = transform.Find("AnchorCenter/TiLiCostLabel").GetComponent<UILabel>();
		RecommendLabel = transform.Find("AnchorCenter/RecommendLabel").GetComponent<UILabel>();
		TalkLabel = transform.Find("AnchorCenter/TalkLabel").GetComponent<UILabel>();
		LevelCountLabel = transform.Find("AnchorCenter/LevelCountLabel").GetComponent<UILabel>();
    
        // The panel's local z is set to -1000 when references are set up.
        transform.localPosition = new Vector3(0, 0, -1000);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	#endregion


	#region 数据加载

	public void SetData(ActivitySpace value, ActivityRewardStruct activityRewardStruct)
	{
		space = value;
		this.activityRewardStruct = activityRewardStruct;

		spaceStruct = ViSealedDB<SpaceStruct>.Data(space.SpaceID.Value);
		ViStreamUInt32 key = new ViStreamUInt32((uint)space.ID);
		// A fresh instance is created, but TryGetValue's out argument replaces it. Without a
		// stored record the field becomes null, and remainChallengeCount then reports the full
		// maximum.
		if (Player.LocalPlayer.Property.ActivityPropertyList.Contain(key))
		{
			receiveDataActivityProperty = new ReceiveDataActivityProperty();
			Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(key, out receiveDataActivityProperty);
		}
		else
		{
			receiveDataActivityProperty = null;
		}
		initView();
	}

	private void initView()
	{
		NameLabel.text = space.Name;

		// Heads from an earlier SetData are removed first, so a repeated call doesn't stack
		// rewards.
		ActivityHelper.RemoveChildrenImmediate(Grid.gameObject);
		for (int i = 0; i < activityRewardStruct.RewardNodeList.Length; i++)
		{
			var node = activityRewardStruct.RewardNodeList[i];
			// Only reward tiers with a positive minimum value add heads, and within them only
			// entries of item type.
			if (node.RewardMinValue > 0)
			{
				var rewardStruct = node.RewardID.Data;
				for (int j = 0; j < rewardStruct.RewardNodeList.Length; j++)
				{
					var rewardNode = rewardStruct.RewardNodeList[j];
					if (rewardNode.ItemType == GameItemType.GAME_ITEM_TYPE_ITEM)
					{
						CreateHead(rewardNode.ItemID, rewardNode.ItemCount);
					}
				}
			}
		}
		int monsterId = spaceStruct.SpaceView.SpaceIcon.Data.ID;
		// Any model from an earlier SetData is destroyed first, so only one boss model exists at a
		// time.
		if (avatarModel != null)
		{
			GameObject.Destroy(avatarModel);
			avatarModel = null;
		}
		//加载怪物模型
		if (monsterId > 0)
		{
			MonsterBasic tmp = ViSealedDB<MonsterBasic>.Data(monsterId);
			string UIResPrefabName = tmp.PrefabName;
			GameObject go = ResourceModule.LoadGameObject(UIResPrefabName, ResType.T_NPC);
			if (go)
			{
				go.SetActive(true);
				avatarModel = go;
				go.transform.parent = AvatarContainer.transform;
				go.transform.localPosition = new Vector3(-76, 0, -500);
				go.transform.localRotation = Quaternion.Euler(0, 180, 0);
				// The prefab's own scale is enlarged by 1.2, so a Scale of 1.5 gives 1.8.
				go.transform.localScale = Vector3.one * 1.2f * tmp.Scale;
				// The root and every skinned mesh child, inactive ones included, are moved to the
				// NGUI layer.
				go.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
				var smrs = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
				foreach (var smr in smrs)
				{
					smr.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
				}
				Animator ani = go.GetComponent<Animator>();
				ani.Play("Idle");
			}
		}
		TiLiCostLabel.text = space.TiliNeed.ToString();
		RecommendLabel.text = space.RecommendText;
		TalkLabel.text = space.BossText;
		// Shows the remaining attempts over the maximum, for example "2/3".
		LevelCountLabel.text = remainChallengeCount() + "/" + space.MaxChallengeCount;
	}

	/// <summary>
	/// 创建ItemHead
	/// </summary>
	private GameObject CreateHead(int id, int count = 1)
	{
		GameObject gobj = UICommonItemHeadComponent.CreateItemGameObject(Grid.transform, GameItemType.GAME_ITEM_TYPE_ITEM, id, count,true, true,0,0,-1,false,false);
		gobj.SetActive(true);
		gobj.transform.localScale = new Vector3(1, 1, 1);
		gobj.transform.localPosition = new Vector3(0, 0, 0);
		return gobj;
	}

	#endregion

	#region 控件触发事件函数

	/** 关闭面板按钮点击调用函数
	*/
	public void _BackBtnOnClick(GameObject go)
	{
		// The panel closes itself first and then steps back through its parent controller.
		_ClientClose();
		_GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
	}

	int remainChallengeCount()
	{
		int result = 0;
		if (receiveDataActivityProperty != null)
		{
			// Today's entries are subtracted from the maximum and the result is clamped at zero. A
			// maximum of 3 with 5 entries gives 0, not -2.
			result = space.MaxChallengeCount - (int)receiveDataActivityProperty.TodayEnterCount;
			if (result < 0)
			{
				result = 0;
			}
		}
		else
		{
			result = space.MaxChallengeCount;
		}
		return result;
	}

	private void _FightBtnOnClick(GameObject go)
	{
		// The checks run in order: attempts, then level, then stamina. The first one that fails
		// shows its notice and stops the click.
		int countTime = remainChallengeCount();
		if (countTime < 1)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100940).Name);
			return;
		}

		if (Player.LocalPlayer.Property.Level < space.NeedLevel)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100950).Name);
			return;
		}

		if (Player.LocalPlayer.Property.Tili.Value < space.TiliNeed)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100960).Name);
			return;
		}

	    // The formation window gets the space before the switch, so it opens already holding this
	    // activity's data.
	    AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_ACTIVITY, space);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        
		SoundManager.Instance.PlayButtonClickSound();
	}
	#endregion
}
