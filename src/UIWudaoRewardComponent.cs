/*
 * Shows a reward panel with a title, item list and claim buttons. SetData stores the type, status,
 * reward and callback, then initView draws the panel. initView swaps in the WuDaoHui window's
 * display reward, starts a delayed coroutine that builds the icons, and picks buttons from the
 * status. A listener on WudaoRewardReceiveCount redraws the panel on each change. Claiming calls
 * the callback and sets status 2, and AwardAgain first checks a VIP cap and a YuanBao price.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIWudaoRewardComponent : BaseWinPanel 
{
	[Header("领取按钮")]
	public GameObject _rewardBtn;
	[Header("不可领取按钮")]
	public GameObject _rewardLock;
	[Header("已领取按钮")]
	public GameObject _alreadyRewardedBtn;

	public UIGrid _itemGrid;
	public UILabel _titleLabel;
	public GameObject BackgroundCover;
	private UIDelegate.Dele<ArrayList> _rewardCallBack;
	private ArrayList  _callBackData;
	private UIWudaoRewardWnd.RewardWndType _rewardWndType;
	/// <summary>
	/// The claim status maps to the buttons in initView: 0 locked, 1 claimable, 2 claimed.
	/// </summary>
	private int _rewardStatus = 0;
	private RewardStruct _rewardStruct = null;
	public UILabel AgainPriceLabel;

	public GameObject NormalButtonPanel;
	public GameObject AgainButtonPanel;
	public GameObject AgainButton;

	public UILabel StageTip;
	private List<GameObject> itemHeads = new List<GameObject>();
	public GameObject RewardParentObj;

	public UILabel GetTimesLb;

	private ViAsynCallback<ViReceiveDataNode ,object> _WudaoRewardReceiveCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	void ClearItemHeadsList()
	{
		for(int index = 0; index < itemHeads.Count; index++)
		{
			Object.DestroyImmediate(itemHeads[index]);
		}
		itemHeads.Clear();
	}

	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();
	}

	void initView(){

		StageTip.gameObject.SetActive(true);
		_titleLabel.text = AllWndInstance.Instance.WuDaoHuiWndInstance.CurrentSite .Name + _GetTextName(103010);

		// This replaces the reward passed to SetData before the coroutine reads it.
		_rewardStruct = AllWndInstance.Instance.WuDaoHuiWndInstance.ScreenRewardForDisplay();
		ClearItemHeadsList();
		RewardParentObj.SetActive(false);
		StartCoroutine(delyInitRewards());
		bool isPromotePlayOffReward = _rewardWndType == UIWudaoRewardWnd.RewardWndType.REWARD_WUDAOHUI_STAGE1
			|| _rewardWndType == UIWudaoRewardWnd.RewardWndType.REWARD_WUDAOHUI_STAGE2
			|| _rewardWndType == UIWudaoRewardWnd.RewardWndType.REWARD_WUDAOHUI_STAGE3;

		// A claimed stage panel shows the buy-again panel priced by WudaoRewardCount; every other
		// case shows the normal button for its status.
		if(isPromotePlayOffReward && _rewardStatus == 2)
		{
			NormalButtonPanel.SetActive(false);
			AgainButtonPanel.SetActive(true);
			AgainPriceLabel.text = WudaoRewardCount().ToString();
		}
		else
		{
			NormalButtonPanel.SetActive(true);
			AgainButtonPanel.SetActive(false);

			_rewardLock.SetActive(_rewardStatus == 0);
			_rewardBtn.SetActive(_rewardStatus == 1);
			_alreadyRewardedBtn.SetActive(_rewardStatus == 2);
		}

		GetTimesLb.gameObject.SetActive(false);

	}

	public override void AddEventListener ()
	{

		base.AddEventListener ();

		Player.LocalPlayer.Property.WudaoRewardReceiveCount.CallbackList.Attach(_WudaoRewardReceiveCountUpdateCallBack,
		                                                                         _OnWudaoRewardReceiveCountUpdateCallBack);
	 }

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();

		_WudaoRewardReceiveCountUpdateCallBack.End();
	}
		
	private void _OnWudaoRewardReceiveCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		GetTimesLb.gameObject.SetActive(false);
		initView();
	}

	IEnumerator delyInitRewards()
	{

		// After 0.1 seconds, each node with a nonzero item id gets a copy of RewardParentObj under
		// the grid with an icon, a name label and drag scrolling.
		yield return new WaitForSeconds(0.1f);
		if(_rewardStruct != null)
		{
			itemHeads.Clear();
		    for(int i = 0; i < _rewardStruct.RewardNodeList.Length; i++)
			{
				RewardStruct.RewardNode rewardInfo = _rewardStruct.RewardNodeList.Array[i];
				if(rewardInfo.ItemID != 0)
				{
					GameObject rewardParentTempObj = Instantiate(RewardParentObj) as GameObject;
					rewardParentTempObj.SetActive(true);
					rewardParentTempObj.transform.parent = _itemGrid.transform;
					rewardParentTempObj.transform.localPosition = Vector3.zero;
					rewardParentTempObj.transform.localScale = Vector3.one;

					UICommonItemHeadComponent rewardItem = UICommonItemHeadComponent.CreateItemGameObject(rewardParentTempObj.transform).GetComponent<UICommonItemHeadComponent>();
					rewardItem.SetEnableTips( true );
					rewardItem.SetData((GameItemType)rewardInfo.ItemType.Value, rewardInfo.ItemID,true, -1, 0,0,0);

					rewardParentTempObj.transform.FindChild("Label").GetComponent<UILabel>().text = LotteryStruct_Extend.ItemName(rewardInfo);


					rewardItem.gameObject.AddComponent<UIDragScrollView>();
					itemHeads.Add(rewardParentTempObj);
				}
			}


		}
		_itemGrid.Reposition();
	}
		

	/// <summary>
	/// The price of the next claim is the cost-table row keyed by the current receive count.
	/// </summary>
	private int WudaoRewardCount()
	{
		int id = Player.LocalPlayer.Property.WudaoRewardReceiveCount.Value;

		CostItemStruct data = ViSealedDB<CostItemStruct>.Data(id);

		return data.WudaoFightReceiveCost;
	}

	public void  SetData(UIWudaoRewardWnd.RewardWndType rewardType, int rewardStatus, RewardStruct rewardStruct, UIDelegate.Dele<ArrayList> callBack = null,  ArrayList callBackData = null)
	{
		_rewardWndType = rewardType;
		_rewardStatus = rewardStatus;
		_rewardCallBack = callBack;
		_callBackData = callBackData;
		_rewardStruct = rewardStruct;

		initView();
	}
		

	///
	///点击背景黑物体 关闭窗口
	///
	public void _CloseBtnOnClick(GameObject go)
	{
		ClearItemHeadsList();
				// If this window is its parent's current child, the parent goes back; otherwise
				// the resident window is destroyed.
				if (_GetController().GetParent().Child == _GetController().mWndModule)
				{
					_GetController().GetParent().Back();
				}
				else
				{
			cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);
				}

			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);

	}

	public void _RewardBtnOnClick()
	{
		GetReward();
	}

	private void GetReward()
	{
        // The analytics event is sent only above level 34.
        if (Player.LocalPlayer.Level > 34)
        {
            TalkingDataGA.OnEvent("2017");
        }
		if(_rewardCallBack != null)
		{
			_rewardCallBack(_callBackData);
		}
		// Status becomes 2 without a redraw; the claimed buttons appear on the next initView, such
		// as one from the receive-count listener.
		_rewardStatus = 2;
	}

	public void AwardAgain()
	{
		
		
		VipRewardStruct data = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
		// A notice is shown once the count reaches the VIP row's WuDaoReceiveMax, so a max of 3
		// with a count of 3 blocks the claim.
		if(Player.LocalPlayer.Property.WudaoRewardReceiveCount.Value >=  data.WuDaoReceiveMax )
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1802).Name);
			return;
		}

		if (Player.LocalPlayer.Property.YuanBao.Value < WudaoRewardCount())
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(287).Name);
			return;
		}

		GetReward();
	}



}
