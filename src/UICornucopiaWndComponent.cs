/*
 * Runs the cornucopia draw panel. AddReference calls Init, which fills it from the local player's
 * properties and from the owning window's state: the reward preview grid (with a pool-money entry
 * placed at slot 6), the stage progress bar and boxes, the draw cost labels and the double-card
 * toggle. AddEventListener wires the buttons to the window's draw, rank and rule actions. It also
 * attaches three data callbacks, which redraw the stage bar or the double-card count only while
 * the panel is active; RemoveEventListener ends them. OnEnable starts coroutines for the activity
 * countdown, a 30-second pool-money request loop and cycling background lights.
 * DoAnimationThenShowReward plays the fade and bowl tweens, waits theWaitSecond, then hands off to
 * RewardShowMgr; AllPosHoming resets the items and refreshes the costs afterwards.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine;
using BoxStyle = BaseWinCompBehavior.BoxStyle;

public class UICornucopiaWndComponent : BaseWinPanel
{
	// The window that owns this panel: every member read through it here is the cornucopia window's.
	private new UICornucopiaWnd _controller { get { return (UICornucopiaWnd)base._controller; } }

	[Header("聚宝盆活动倒计时")]
	public UILabel theActivityCDtimeLb;

	public GameObject RuleBtnObj;

	public CornucopiaDrawShowRewardMgr RewardShowMgr; //"聚宝盆奖励动画表现控制"

	[Header("聚宝奖励预览数组")]
	public CornucopiaRewardItem[] RewardItems;

	[Header("排行榜")]
	public GameObject RankBtnObj;

	public UILabel RankBtnLb;

	public UILabel TotalScoreTitleLb;

	public UILabel TotalScoreNumLb;

	public UILabel CurRankTitleLb;

	public UILabel CurRankNumLb;

	public GameObject BtnForGrayRootObj;

	public GameObject BtnRootObj;

	[Header("聚宝一次")]
	public GameObject Draw1BtnObj;

	public UILabel Draw1Lb;

	public UILabel Draw1CostNumLb;

	public UISprite Draw1CostIcon;

	public GameObject Draw1BtnObjForGray;

	public UILabel Draw1LbForGray;

	public UILabel Draw1CostNumLbForGray;

	public UISprite Draw1CostIconForGray;

	[Header("聚宝十次")]
	public GameObject Draw10BtnObj;

	public UILabel Draw10Lb;

	public UILabel Draw10CostNumLb;

	public UISprite Draw10CostIcon;

	public GameObject Draw10BtnObjForGray;

	public UILabel Draw10LbForGray;

	public UILabel Draw10CostNumLbForGray;

	public UISprite Draw10CostIconForGray;

	[Header("聚宝双倍卡")]
	public GameObject DoubleRewardToggleObj;

	public GameObject DoubleRewardSelectedObj;

	public UILabel DRCardTitleLb;

	public UILabel DRCardRemainCountLb;

	[Header("聚宝次数阶段宝箱奖励")]
	public UISprite progressFrontBg;

	public UISprite progressBackgroundBg;

	public UILabel CurrDrawTitleLb;

	public UILabel CurrDrawNumLb;

	[Header("聚宝阶段宝箱数组")]
	public CornucopiaStageBox[] StageBoxs;

	[Header("聚宝盆中心位置")]
	public Transform CenterPosTrans;

	[Header("聚宝特效暗片")]
	public TweenAlpha BlackPlaneTween;

	public UIPanel theForBlackPanel;

  public TweenScale bowlScaleTween;

	/// <summary>
	/// The preview slot at index 6, stored by RefreshRewardItem. It stays null until then, so
	/// RefreshYuanBaoPoolDisplay has nothing to redraw before the first refresh.
	/// </summary>
	private CornucopiaRewardItem theYuanBaoPoolItem = null;
	/// <summary>
	/// Cost text shown instead of the currency price when the player holds at least 1 (or, for the
	/// next field, 10) draw coins.
	/// </summary>
	private string Draw1CostCoinNumLb = "1";
	private string Draw10CostCoinNumLb = "10";
	/// <summary>
	/// One instance kept across refreshes rather than a table row; it is inserted at index 6 on
	/// each refresh and its ItemCount is copied from _controller.thePoolMoney.
	/// </summary>
	private DropPool theYuanBaoPool = new DropPool();
	/// <summary>
	/// Rebuilt by RefreshDropPoolItem; its count must equal RewardItems.Length or the preview is
	/// not bound.
	/// </summary>
	private List<DropPool> RewardPoollist = new List<DropPool>();
  /// <summary>
  /// Seconds between starting the draw animation and opening the reward panel.
  /// </summary>
  public float theWaitSecond = 2f;

  /// <summary>
  /// Each handle has End called before every Attach and in RemoveEventListener, so rebinding after
  /// a reconnect leaves one attachment rather than stacking them.
  /// </summary>
  private ViAsynCallback<ViReceiveDataNode, object> _CornucopiaCountValueUpdateCallBack =
	  new ViAsynCallback<ViReceiveDataNode, object>();

	private ViCallback<ViStreamUInt32, ReceiveDataInt8Property> _CornucopiaStageRewardListUpdateCallBack =
	  new ViCallback<ViStreamUInt32, ReceiveDataInt8Property>();

	private ViAsynCallback<ReceiveDataItemProperty> _CornucopiaCoinUpdateCallBack =
	  new ViAsynCallback<ReceiveDataItemProperty>();

	/// <summary>
	/// Sets only fixed title texts; anything that depends on player data is filled in by Init.
	/// </summary>
	private void Awake()
	{
		CurrDrawTitleLb.text = _GetTextName(60009);
		Draw1Lb.text = _GetTextName(60003);
		Draw1LbForGray.text = _GetTextName(60003);
		Draw10Lb.text = _GetTextName(60005);
		Draw10LbForGray.text = _GetTextName(60005);


		RankBtnLb.text = _GetTextName(1234);
		TotalScoreTitleLb.text = _GetTextName(60001);
		CurRankTitleLb.text = _GetTextName(60002);
		
	}

	/// <summary>
	/// Runs from AddReference. It refreshes every data-driven part, then restores the toggle check
	/// mark and rank from values the controller already holds.
	/// </summary>
	private void Init()
	{
		TotalScoreNumLb.text = Player.LocalPlayer.Property.CornucopiaScore.Value.ToString();
		RefreshRewardItem();
		RefreshStageRewardBox();
		CostHandDisplay();
		DrawDoubleRewardCardDisplayHandle();
		DoubleRewardSelectedObj.SetActive(_controller.IsUseDoubleCard);
		CurRankNumLb.text = _controller.MyRankValue.ToString();
	}

	/// <summary>
	/// Binds preview slot i to pool entry i. Slot 6 gets the true flag and is remembered, because
	/// RefreshDropPoolItem puts the pool-money entry at exactly that index. If the counts differ,
	/// it only logs and leaves the slots as they were.
	/// </summary>
	private void RefreshRewardItem()
	{
		int rewardListId = 1200;
		SpecialRewardStruct rewardsTableData =
		  ViSealedDB<SpecialRewardStruct>.GetData(rewardListId);
		// Uses only the first normal drop node of the reward row, so that list must not be empty.
		RefreshDropPoolItem(rewardsTableData.NormalDropNodeList[0].DropGroupID);
		if (RewardItems.Length == RewardPoollist.Count)
		{
			for (int i = 0; i < RewardItems.Length; i++)
			{
				if (i == 6)
				{
					RewardItems[i].SetData(RewardPoollist[i], CenterPosTrans.localPosition, true);
					theYuanBaoPoolItem = RewardItems[i];
				}
				else
				{
					RewardItems[i].SetData(RewardPoollist[i], CenterPosTrans.localPosition, false);
				}
			}
		}
		else
		{
			Debug.LogError("数据异常，预览奖励，表中数量：" +
			  RewardPoollist.Count +
			  "\n预设中数量：" +
			  RewardItems.Length);
		}
	}

	/// <summary>
	/// Keeps the DropPool rows whose group matches, in table order, then inserts the shared
	/// pool-money entry at index 6. With 12 matching rows the list grows to 13, and rows 6 to 11
	/// shift to 7 to 12. List.Insert throws if fewer than 6 rows matched.
	/// </summary>
	private void RefreshDropPoolItem(int dropPoolId)
	{
		RewardPoollist.Clear();
		foreach (DropPool element in ViSealedDB<DropPool>.Datas)
		{
			if (element.DropGroupID == dropPoolId)
			{
				RewardPoollist.Add(element);
			}
		}

		theYuanBaoPool.ItemID = 2;
		// ItemType is set only while still invalid, so the first call fixes it and later calls
		// keep it.
		if (theYuanBaoPool.ItemType.Value == (int) GameItemType.GAME_ITEM_TYPE_INVALID)
		{
			theYuanBaoPool.ItemType = GameItemType.GAME_ITEM_TYPE_ITEM;
		}

		theYuanBaoPool.ItemCount = _controller.thePoolMoney;
		RewardPoollist.Insert(6, theYuanBaoPool);
	}

	/// <summary>
	/// Lightweight update of slot 6 alone. While the panel is inactive nothing changes, and the
	/// next Init picks up the current pool money.
	/// </summary>
	public void RefreshYuanBaoPoolDisplay()
	{
		if (this.gameObject.activeInHierarchy == true)
		{
		  theYuanBaoPool.ItemCount = _controller.thePoolMoney;
		  if (theYuanBaoPoolItem != null)
		  {
		    theYuanBaoPoolItem.RefreshDisplayByData(theYuanBaoPool);
		  }
		}
	}

	/// <summary>
	/// Draws the draw-count progress bar and the stage boxes. Row 0 of the stage table counts as
	/// the start, so the bar has Count-1 equal segments. Stage IDs act as draw-count thresholds
	/// read in table order, so they are expected to ascend. nextIndex becomes the first row whose
	/// threshold exceeds the current count, and stays 0 if none does.
	/// </summary>
	private void RefreshStageRewardBox()
	{
		TotalScoreNumLb.text = Player.LocalPlayer.Property.CornucopiaScore.Value.ToString();
		int currCornucopiaDrawCount = _controller.CurrCornucopiaDrawCount;
		CurrDrawNumLb.text = string.Format(_GetTextName(60010), currCornucopiaDrawCount);
		int pragressWidthMaxNum =
		  ViSealedDB<CornucopiaTimesStageStruct>.Datas.Count - 1;
		int progressWidthDisPart = progressBackgroundBg.width / pragressWidthMaxNum;
		int nextIndex = 0;
		for (int i = 0;
		  i < ViSealedDB<CornucopiaTimesStageStruct>.Datas.Count;
		  i++)
		{
			CornucopiaTimesStageStruct stageStruct =
			  ViSealedDB<CornucopiaTimesStageStruct>.Datas[i];
			// A zero threshold is skipped so the start row can never be chosen as the next stage.
			if (stageStruct.ID == 0)
			{
				continue;
			}

			if (currCornucopiaDrawCount < stageStruct.ID)
			{
				nextIndex = i;
				break;
			}
		}

		// With no draws the filled bar is hidden instead of being given a width.
		if (currCornucopiaDrawCount == 0)
		{
		  progressFrontBg.gameObject.SetActive(false);
		}
		else
		{
		  progressFrontBg.gameObject.SetActive(true);
		  int preDrwaCountIndex = 0;
		  int preDrwaCount = 0;
		  if (nextIndex >= 1)
		  {
		    preDrwaCountIndex = nextIndex - 1;
		    preDrwaCount =
		      ViSealedDB<CornucopiaTimesStageStruct>.Datas[
		        preDrwaCountIndex].ID;
		    int nextDrwaCount =
		      ViSealedDB<CornucopiaTimesStageStruct>.Datas[nextIndex]
		        .ID;
		    // Example: thresholds 0,10,30,60,100,150 give 5 segments, and a 500-wide background
		    // gives 100 per segment. At count 40, nextIndex is 3 and the previous threshold is 30.
		    // progressValue = ceil(10/30*100) = 34, so the width is 2*100+34 = 234.
		    int progressValue = Mathf.CeilToInt((currCornucopiaDrawCount - preDrwaCount) /
		      (float)(nextDrwaCount - preDrwaCount) *
		      progressWidthDisPart);
		    progressFrontBg.width = (nextIndex - 1) * progressWidthDisPart +
		                             progressValue;
		  }
		  else if (nextIndex == 0)
		  {
		    // No threshold lies above the count, so every stage is reached and the bar is full.
		    progressFrontBg.width = progressBackgroundBg.width;
		  }
		}

		// Box x shows table row x+1, skipping the start row. Style follows that row index: 1–2
		// low, 3–4 better, later rows best.
		if (StageBoxs.Length == pragressWidthMaxNum)
		{
			for (int x = 0; x < StageBoxs.Length; x++)
			{
				int valueIndex = x + 1;
				CornucopiaTimesStageStruct StageStructData =
				  ViSealedDB<CornucopiaTimesStageStruct>.Datas[valueIndex];
				BoxStyle bs = BoxStyle.None;
				if (valueIndex == 1 ||
				    valueIndex == 2)
				{
					bs = BoxStyle.lowBox;
				}
				else if (valueIndex == 3 ||
				         valueIndex == 4)
				{
					bs = BoxStyle.betterBox;
				}
				else
				{
					bs = BoxStyle.bestBox;
				}

				StageBoxs[x].SetData(StageStructData, bs);
			}
		}
		else
		{
			Debug.LogError("数据异常，阶段宝箱 表中数量：" +
			  pragressWidthMaxNum +
			  "，预设中数量：" +
			  StageBoxs.Length);
		}
	}

	/// <summary>
	/// First shows the currency price (icon from item template 2, amounts from ConstValue) on all
	/// four cost widgets. Then each button switches to the coin icon and a fixed count if the
	/// player holds enough coins. With 7 coins, single draw shows coin ×1 and the ten-draw keeps
	/// the currency price.
	/// </summary>
	private void CostHandDisplay()
	{
		ViReceiveDataArrayNode<ReceiveDataItemProperty> drawCoinNode =
		  Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item =>
		    item.Property.TemplateID == _controller.CornucopiaCoinID);
		ItemStruct drawCoinStruct = ViSealedDB<ItemStruct>.GetData(2);

		string iconStr = drawCoinStruct.m_ItemIcon;
		Draw1CostIcon.spriteName = iconStr;
		Draw1CostIconForGray.spriteName = iconStr;
		Draw10CostIcon.spriteName = iconStr;
		Draw10CostIconForGray.spriteName = iconStr;
		Draw1CostNumLb.text = ConstValue.CornuCopia1Cost.Value.ToString();
		Draw1CostNumLbForGray.text = ConstValue.CornuCopia1Cost.Value.ToString();
		Draw10CostNumLb.text = ConstValue.CornuCopia10Cost.Value.ToString();
		Draw10CostNumLbForGray.text = ConstValue.CornuCopia10Cost.Value.ToString();
		// No coin stack in the inventory, so the currency display stays.
		if (drawCoinNode == null)
		{
			return;
		}

		ReceiveDataItemProperty drawCoinProperty = drawCoinNode.Property;
		if (drawCoinProperty.TemplateID == _controller.CornucopiaCoinID)
		{
			if (drawCoinProperty.StackCount >= 1)
			{
				Draw1CostIcon.spriteName = _controller.DrawCoinStruct.m_ItemIcon;
				Draw1CostIconForGray.spriteName = _controller.DrawCoinStruct.m_ItemIcon;
				Draw1CostNumLb.text = Draw1CostCoinNumLb;
				Draw1CostNumLbForGray.text = Draw1CostCoinNumLb;
			}

			if (drawCoinProperty.StackCount >= 10)
			{
				Draw10CostIcon.spriteName = _controller.DrawCoinStruct.m_ItemIcon;
				Draw10CostIconForGray.spriteName = _controller.DrawCoinStruct.m_ItemIcon;
				Draw10CostNumLb.text = Draw10CostCoinNumLb;
				Draw10CostNumLbForGray.text = Draw10CostCoinNumLb;
			}
		}
	}

	/// <summary>
	/// Adds the tip component on first use only. It then shows the double card's icon, name and the
	/// owned count, which is 0 when the card is not in the inventory.
	/// </summary>
	private void DrawDoubleRewardCardDisplayHandle()
	{
		UIItemTipPanelComponent thecompoent =
		  DoubleCardIcon.GetComponent<UIItemTipPanelComponent>();
		if (thecompoent == null)
		{
			thecompoent = DoubleCardIcon.gameObject.AddComponent<UIItemTipPanelComponent>();
			thecompoent.init();
		}

		thecompoent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, _controller.DrawDoubleStruct.ID, 1,
		  0);
		DoubleCardIconNameLb.text = _controller.DrawDoubleStruct.Name;
		ViReceiveDataArrayNode<ReceiveDataItemProperty> doubleCardNode =
		  Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item =>
		    item.Property.TemplateID.Value == _controller.CornucopiaDoubleRewardCardID);
		int myDoubleRCardCount = 0;
		if (doubleCardNode != null)
		{
		  myDoubleRCardCount = doubleCardNode.Property.StackCount.Value;
		}

		DRCardRemainCountLb.text = string.Format(_GetTextName(60008), myDoubleRCardCount);
	}

	private void Cornucopia1BtnOnClick(GameObject go)
	{
		// Set to 0 here and to 1 by the ten-draw handler, just before each draw request.
		_controller.timesCount = 0;
		_controller.RequestDrawReward();
	}

	private void Cornucopia10BtnOnClick(GameObject go)
	{
		// A ten draw with the double card selected needs at least 10 cards by the controller's
		// count. If not, the selection is cleared, a tip is shown and no request is sent, so the
		// player must click again.
		if (_controller.IsUseDoubleCard && _controller.theOwnCornucopiaDoubleCardCount < 10)
		{
		  _controller.IsUseDoubleCard = !_controller.IsUseDoubleCard;
		  DoubleRewardSelectedObj.SetActive(_controller.IsUseDoubleCard);
		  string tipText = _GetTextName(60025);
		  cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE
		    .WND_TouchNotice);
		  AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipText);
		  return;
		}

		_controller.timesCount = 1;
		_controller.RequestDrawReward();
	}

	/// <summary>
	/// Both tweens restart from the start. onFinished is cleared before adding the handler so
	/// handlers from earlier draws do not pile up. When the fade finishes, the bowl scales and
	/// every preview item animates. The delayed coroutine runs on its own clock, not after the
	/// fade.
	/// </summary>
	public void DoAnimationThenShowReward()
	{
		bowlScaleTween.ResetToBeginning();
    BlackPlaneTween.ResetToBeginning();

    BlackPlaneTween.onFinished.Clear();
    EventDelegate.Add(BlackPlaneTween.onFinished, () =>
    {
      bowlScaleTween.PlayForward();
      for (int i = 0; i < RewardItems.Length; i++)
      {
        RewardItems[i].DoAnimation();
      }
    });
    BlackPlaneTween.PlayForward ();

    StartCoroutine(DelayShowRewardPanel());
  }

	private IEnumerator DelayShowRewardPanel()
	{
	  yield return new WaitForSeconds(theWaitSecond);
	  RewardShowMgr.ShowRewardPanel();
    // The finish handler is removed before reversing, so the fade-out finishing does not replay
    // the bowl and item animations.
    BlackPlaneTween.onFinished.Clear();
	  BlackPlaneTween.PlayReverse();
	}
	/// <summary>
	/// Runs after a draw. It returns items to their places and re-reads the card count and costs,
	/// which the draw may have used up. The toggle state is read through the global window
	/// instance.
	/// </summary>
	public void AllPosHoming()
	{
		for (int i = 0; i < RewardItems.Length; i++)
		{
			RewardItems[i].PosHoming();
		}
		
		DrawDoubleRewardCardDisplayHandle();
		CostHandDisplay();
		DoubleRewardSelectedObj.SetActive(AllWndInstance.Instance
		  .UICornucopiaWndInstance.IsUseDoubleCard);
	}

	/// <summary>
	/// Turning the card on needs at least one card in the inventory, otherwise it shows a tip and
	/// stays off. Turning it off is always allowed.
	/// </summary>
	private void UseDoubleRewardCardToggle(GameObject go)
	{
	  ViReceiveDataArrayNode<ReceiveDataItemProperty> doubleCardNode =
	    Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item =>
	      item.Property.TemplateID == _controller.CornucopiaDoubleRewardCardID);
	  if (_controller.IsUseDoubleCard == false)
	  {
	    if (doubleCardNode == null || doubleCardNode.Property.StackCount == 0) //此情况无法勾选
	    {
	      string strTip = _GetTextName(60021);
	      cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE
	        .WND_TouchNotice);
	      AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
	      return;
	    }
	  }
	  _controller.IsUseDoubleCard = !_controller.IsUseDoubleCard;
	  DoubleRewardSelectedObj.SetActive(_controller.IsUseDoubleCard);
	}

	public void CornucopiaCountForReconnectEventBinde()
	{
		_CornucopiaCountValueUpdateCallBack.End();
		Player.LocalPlayer.Property.CornucopiaDrawCount.CallbackList.Attach(
		  _CornucopiaCountValueUpdateCallBack, _OnCornucopiaCountValueUpdateCallBack);
	}

	/// <summary>
	/// The draw-count value changed: redraws the bar and boxes, but only while the panel is shown.
	/// </summary>
	private void _OnCornucopiaCountValueUpdateCallBack(uint eventID, ViReceiveDataNode node,
	  object oldObject)
	{
		if (this.gameObject.activeInHierarchy == true)
		{
      RefreshStageRewardBox();
    }
	}

	public void CornucopiaSpaceRewardListForReconnectEventBinde()
	{
		_CornucopiaStageRewardListUpdateCallBack.End();
		Player.LocalPlayer.Property.CornucopiaRewardList.UpdateArrayCallbackList.Attach(
		  _CornucopiaStageRewardListUpdateCallBack, OnCornucopiaStageRewardListCallback);
	}

	/// <summary>
	/// A stage reward entry changed: the same conditional redraw of bar and boxes.
	/// </summary>
	private void OnCornucopiaStageRewardListCallback(uint eventID, ViStreamUInt32 key,
	  ReceiveDataInt8Property node)
	{
		if (this.gameObject.activeInHierarchy == true)
		{
      RefreshStageRewardBox();
    }
	}

	/// <summary>
	/// Any change in the item list refreshes the double-card count; the cost labels are refreshed
	/// elsewhere, by Init and AllPosHoming.
	/// </summary>
	private void BindCallBack()
	{
		_CornucopiaCoinUpdateCallBack.End();
		Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(
		  _CornucopiaCoinUpdateCallBack, _OnCornucopiaCoinUpdateCallBack);
	}

	private void _OnCornucopiaCoinUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
	{
		if (this.gameObject.activeInHierarchy == true)
		{
			DrawDoubleRewardCardDisplayHandle();
		}

	}

	public void MyRankHandle(int RankValue, List<CornucopiaRankProperty> CornucopiaRankPropertyList)
	{
		CurRankNumLb.text = RankValue.ToString();
	}

	public override void AddReference()
	{
		base.AddReference();
		Init();
	}

	public override void Show()
	{
		base.Show();
	}

	/// <summary>
	/// The gray buttons, shown by the countdown once the activity has ended, give the same tip text
	/// that the countdown label shows then.
	/// </summary>
	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(RuleBtnObj).onClick = go =>
		{
			_GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
			AllWndInstance.Instance.RuleViewWndInstance.SetData(60040, 60041, 60046, true);
		};
		
		UIEventListener.Get(Draw1BtnObj).onClick = Cornucopia1BtnOnClick;
		UIEventListener.Get(Draw1BtnObjForGray).onClick = go =>
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE
			  .WND_TouchNotice);
			string strTip = _GetTextName(60034);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
		};

		UIEventListener.Get(Draw10BtnObj).onClick = Cornucopia10BtnOnClick;
		UIEventListener.Get(Draw10BtnObjForGray).onClick = go =>
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE
			  .WND_TouchNotice);
			string strTip = _GetTextName(60034);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
		};

		UIEventListener.Get(DoubleRewardToggleObj).onClick = UseDoubleRewardCardToggle;

		UIEventListener.Get(RankBtnObj).onClick = go =>
		{
			// Rank data is requested before switching to the rank child view.
			_controller.RequestCornucopiaRank();
			AllWndInstance.Instance.UICornucopiaWndInstance.SwitchToChild(
			  WndModuleDefine.WNDMODULE.WND_CORNUCOPIA_RANK);
		};
		
		CornucopiaCountForReconnectEventBinde();
		CornucopiaSpaceRewardListForReconnectEventBinde();
		BindCallBack();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		UIEventListener.Get(RuleBtnObj).onClick = null;
		_CornucopiaCountValueUpdateCallBack.End();
		_CornucopiaStageRewardListUpdateCallBack.End();
		_CornucopiaCoinUpdateCallBack.End();
	}

	/// <summary>
	/// Goes back through the parent controller and does nothing if there is no controller or no
	/// parent.
	/// </summary>
	public void _BackBtnOnClick(GameObject go)
	{
		if (_GetController() != null)
		{
			ViewController _viewController =
			  _GetController().GetParent();
			if (_viewController != null)
			{
				_viewController.Back();
			}
		}
	}

	/// <summary>
	/// Starts the countdown, pool-money polling and light-effect coroutines each time the panel is
	/// enabled.
	/// </summary>
	private void OnEnable()
	{
    if (this.gameObject.activeInHierarchy == true)
    {
      StartCoroutine(ActivityCDtimeHandle());
      StartCoroutine(DelayRefreshYuanBaoPoolNum());
	    StartCoroutine(EffectLightBackGroundHandle());
	  }
  }

	private void OnDisable()
	{
		StopCoroutine(ActivityCDtimeHandle());
		StopCoroutine(DelayRefreshYuanBaoPoolNum());
		StopCoroutine(EffectLightBackGroundHandle());
  }

	/// <summary>
	/// Waits one frame, then reads the end time. EndTime and ServerTime are both divided by 100,
	/// and their difference is split into days, hours and minutes using 3600/24/60. An end time of
	/// 0 or less ends the coroutine without touching the label.
	/// </summary>
	private IEnumerator ActivityCDtimeHandle()
	{
		yield return null;
		long theEndTimeSeconds =
		  AllWndInstance.Instance.UICornucopiaWndInstance.theData.EndTime / 100;
		if (theEndTimeSeconds > 0L)
		{
			while (true)
			{
				int currTimeSeconds = (int) (ViTimerInstance.ServerTime / 100);
				long theCDTotalSeconds = theEndTimeSeconds - currTimeSeconds;
				float waitSeconds = 1f;
				if (theCDTotalSeconds > 0L)
				{
					// Example: 93784 gives day 1, hour 2, minute 3, second 4. With days left, the
					// label shows days plus hours, leaving hours out when 0. Otherwise it shows
					// hours and minutes, and seconds only when under a minute.
					long theDay = theCDTotalSeconds / 3600 / 24;
					long theRemainHour = (theCDTotalSeconds - theDay * 3600 * 24) / 3600;
					long theRemainMinute =
					  (theCDTotalSeconds - theDay * 3600 * 24 - theRemainHour * 3600) / 60;
					long theRemainSeconds = theCDTotalSeconds - theDay * 3600 * 24 -
					                         theRemainHour * 3600 - theRemainMinute * 60;
					waitSeconds = theCDTotalSeconds;
					string theRemainHourStr = theRemainHour > 0L
					  ? string.Format(_GetTextName(60031), theRemainHour)
					  : string.Empty;
					if (theDay > 0L)
					{
						string theRemainStr = string.Format(_GetTextName(60032), theDay) +
						                      theRemainHourStr;
						theActivityCDtimeLb.text = string.Format(_GetTextName(60026),
						  _GetTextName(60019), theRemainStr);
					}
					else if (theRemainHour >
					         0L ||
					         theRemainMinute > 0L)
					{
						string theRemainStr = theRemainHourStr +
						                      string.Format(_GetTextName(60030),
						                        theRemainMinute);
						theActivityCDtimeLb.text = string.Format(_GetTextName(60026),
						  _GetTextName(60019), theRemainStr);
					}
					else if (theRemainMinute <= 0L && theRemainSeconds > 0L)
					{
						string theRemainStr = string.Format(_GetTextName(60029),
						  theRemainSeconds);
						theActivityCDtimeLb.text = string.Format(_GetTextName(60026),
						  _GetTextName(60019), theRemainStr);
					}

					waitSeconds = 1f;
				}
				else if (theCDTotalSeconds <= 0L)
				{
					// After expiry the label switches to the ended text, the gray button set
					// replaces the live one, and the check repeats hourly.
					waitSeconds = 3600;
					theActivityCDtimeLb.text = _GetTextName(60034);
					BtnForGrayRootObj.SetActive(true);
					BtnRootObj.SetActive(false);
					StopCoroutine(ActivityCDtimeHandle());
				}

				yield return new WaitForSeconds(waitSeconds);
			}
		}
	}

	/// <summary>
	/// Asks the window for the pool money one frame after enabling and then every 30 seconds while
	/// running.
	/// </summary>
	private IEnumerator DelayRefreshYuanBaoPoolNum()
	{
		yield return null;
		while (true)
		{
			AllWndInstance.Instance.UICornucopiaWndInstance.RequestCornucopiaPoolMoney();
		  yield return new WaitForSeconds(30);
		}
	}

	public float totalAniTime = 23.5f;
	public float intervalTime = 7.8f;
	public GameObject[] LightEffectArray;

	/// <summary>
	/// Restarts each effect in turn by toggling it off then on. The first starts after 0.01s and
	/// each next one intervalTime later, with one extra intervalTime before the cycle repeats.
	/// Three effects at 7.8 start at 0.01, 7.81 and 15.61. An empty array ends the coroutine.
	/// </summary>
	private IEnumerator EffectLightBackGroundHandle()
	{
	  yield return null;
	  if (LightEffectArray.Length > 0)
	  {
	    while (true)
	    {
	      for (int i = 0; i < LightEffectArray.Length; i++)
	      {
	        float theIntervalTime = i == 0 ? 0.01f : intervalTime;
	        yield return new WaitForSeconds(theIntervalTime);
	        LightEffectArray[i].SetActive(false);
	        LightEffectArray[i].SetActive(true);
	      }
	      yield return new WaitForSeconds(intervalTime);
	    }
	  }
	}
	/// <summary>
	/// Icon and name label filled by DrawDoubleRewardCardDisplayHandle, which attaches the item tip
	/// component to the icon.
	/// </summary>
	public UISprite DoubleCardIcon;
	public UILabel DoubleCardIconNameLb;
	public Transform DoubleRewardCardRootTrans;
  public UICommonItemHeadComponent CornucopiaDoubleCardItem;
  /// <summary>
  /// Forwards to the reward display manager when one is assigned.
  /// </summary>
  public void _OnCardInfoBack()
  {
    if (RewardShowMgr != null)
    {
      RewardShowMgr._OnCardInfoBack();

    }
  }
}
