/*
 * Drives the prize-wheel activity panel: it fills its labels from the activity's turntable
 * configuration and the local player's turntable record, builds the wheel's reward icons, and
 * forwards spin, buy and rank clicks to the owning controller. InitMyInfo is the setup entry
 * point, and it expects the controller to have already loaded TurntableData. After a spin request,
 * the controller calls DoTurnRunningMove to start the wheel and ask for the rank list. Server
 * updates to the player's turntable list arrive through the attached callback, which refreshes the
 * same labels that InitMyInfo sets and shows any buy or rank-reward popups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIActivityTurntableWndComponent : BaseWinPanel
{
	public 	UIRenderQueue theEffectRenderQ;
	/// <summary>
	/// Not read by any code in this class.
	/// </summary>
	public	bool			BtnEvenLock = false;


	public UILabel  DateTimeTipsLb;
	
	public TurntableItemPanel	TurntableActionPanel;

	public BuyTurntableTimesPanel  BuyTurntableTimesDetail;

	public TurntableScoreRewardRankPanel	TurntableScoreRankPanel;

	public TurnDrawShowRewardPanel   TurnDrawShowRewardMgr;

	public GameObject  Btns;
	public GameObject  BtnsForGray;


	[Header("规则按钮")]
	public GameObject TheRuleBtnObj;
	[Header("购买次数按钮")]
	public GameObject BuyTurntableTimesBtnObj;
	[Header("排行奖励按钮")]
	public GameObject RankRewardBtnObj;
	[Header("转50次按钮")]
	public GameObject Turntable50BtnObj;
	public GameObject Turntable50BtnObjForGray;
	[Header("转10次按钮")]
	public GameObject Turntable10BtnObj;
	public GameObject Turntable10BtnObjForGray;
	[Header("转1次按钮")]
	public GameObject Turntable1BtnObj;
	public GameObject Turntable1BtnObjForGray;

	[Header("剩余次数")]
	public UILabel RemainTimesLb;
	[Header("活动截止时间")]
	public UILabel ActivityCDTimeLb;
	[Header("领奖截止时间")]
	public UILabel GetRewardCDTimeLb;
	[Header("每消费元宝")]
	public UILabel EveryDayCostCashLb;
	[Header("每消费元宝送的转盘次数")]
	public UILabel EveryDayCostTimesLb;
	[Header("今日消费元宝·一档")]
	public UILabel TodayCostCashType1Lb;
	[Header("今日消费元宝送的转盘次数·一档")]
	public UILabel TodayCostCashType1TimesLb;
	[Header("今日消费元宝·二档")]
	public UILabel TodayCostCashType2Lb;
	[Header("今日消费元宝送的转盘次数·二档")]
	public UILabel TodayCostCashType2TimesLb;
	[Header("我的今日消费")]
	public UILabel MyTodayCostLb;
	[Header("次日几点重置提示")]
	public UILabel RestTipsLb;
	
	[Header("我的累计消费")]
	public UILabel MyTotalCostLb;
	[Header("我的积分")]
	public UILabel MyScoreLb;
	[Header("我的排名Title")]
	public UILabel MyRankTitleLb;
	[Header("我的排名")]
	public UILabel MyRankLb;

	/// <summary>
	/// Prize state as it was last seen. The list-update callback compares against it so the
	/// rank-reward popup appears only when the state changes to a positive value.
	/// </summary>
	private int	 		LastPrizeState;

	/// <summary>
	/// The spin count (1, 10 or 50) of the most recent draw request. It is set just before the
	/// request goes to the controller.
	/// </summary>
	public int  LastTurnTiems { get; private set; }

	public uint EveryCostCashNum  { get; private set; }
	public int  EveryCostTimesNum  { get; private set; }
	public uint TodayCostType1CashNum { get; private set; }
	public uint TodayCostType1TimesNum { get; private set; }
	public uint TodayCostType2CashNum { get; private set; }
	public uint TodayCostType2TimesNum { get; private set; }
	public uint RemainTimesNum { get; private set; }
	public uint MyTodayCostNum { get; private set; }
	public int  RestTimeInfo { get; private set; }
	public uint MyTotalCostNum { get; private set; }
	public uint MyScoreNum { get; private set; }
	public int  MyRankNum { get; private set; }


	
	/// <summary>
	/// These texts are read from the UI text table once, when the component instance is
	/// constructed.
	/// </summary>
	private  string	TextRankTitle = ViSealedDB<UITextStruct>.Data(100820).Name;
	private  string	TextRemainTimesTitle = ViSealedDB<UITextStruct>.Data(100830).Name;
	private  string	Text50Btn = ViSealedDB<UITextStruct>.Data(100840).Name;
	private  string  Text10Btn = ViSealedDB<UITextStruct>.Data(100850).Name;
	private  string	Text1Btn = ViSealedDB<UITextStruct>.Data(100860).Name;
	private  string  TextCash = ViSealedDB<UITextStruct>.Data(100870).Name;
	private  string  TextTurnableTimes = ViSealedDB<UITextStruct>.Data(100880).Name;
	private  string  TextResetTips = ViSealedDB<UITextStruct>.Data(100890).Name;


	/// <summary>
	/// Receives updates to the player's turntable list. AddEventListener attaches it and
	/// RemoveEventListener ends it.
	/// </summary>
	private ViAsynCallback<ReceiveDataPlayerTurntableProperty>		PlayerTurntableListUpdateCallBack = new ViAsynCallback<ReceiveDataPlayerTurntableProperty>();

	private ReceiveDataPlayerTurntableProperty myTurntableProperty;

	/// <summary>
	/// Not used by the rank button, which reads the controller's list of the same name instead.
	/// </summary>
	private List<TurntableRankProperty>	TurntableRankPropertyList;

	private List<DropPool> RewardPoollist = new List<DropPool>();
	/// <summary>
	/// ID of the first entry in the reward pool, set by InitRewardPool. DoTurnRunningMove uses it
	/// as the modulus for the stop position.
	/// </summary>
	private int ForRewardIndex = 0;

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

		if (DateTimeTipsLb != null)
		{
			DateTimeTipsLb.text = ViSealedDB<UITextStruct>.GetData(3077).Name;
		}

		// Each spin button and its gray twin get the same caption, so switching between the two
		// sets doesn't change the text.
		if (Turntable50BtnObj != null && Turntable50BtnObjForGray != null)
		{
			Turntable50BtnObj.transform.Find("Label").GetComponent<UILabel>().text = Text50Btn; 
			Turntable50BtnObjForGray.transform.Find("Label").GetComponent<UILabel>().text = Text50Btn;  
		}

		if (Turntable10BtnObj != null && Turntable10BtnObjForGray != null)
		{
			Turntable10BtnObj.transform.Find("Label").GetComponent<UILabel>().text = Text10Btn; 
			Turntable10BtnObjForGray.transform.Find("Label").GetComponent<UILabel>().text = Text10Btn; 
		}

		if (Turntable1BtnObj != null && Turntable1BtnObjForGray != null)
		{
			Turntable1BtnObj.transform.Find("Label").GetComponent<UILabel>().text = Text1Btn; 
			Turntable1BtnObjForGray.transform.Find("Label").GetComponent<UILabel>().text = Text1Btn;
		}

		// Any buy-times popup that is still open from an earlier visit is closed when references
		// are set up.
		if (BuyTurntableTimesDetail != null && BuyTurntableTimesDetail.gameObject.activeInHierarchy)
		{
			BuyTurntableTimesDetail.gameObject.SetActive(false);
		}

		if (RestTipsLb != null)
		{
			RestTipsLb.text = ViSealedDB<UITextStruct>.Data(1661).Name;
		}
	}

	public void BtnCanClick()
	{
		 
		Btns.SetActive(true);
		BtnsForGray.SetActive(false);
	}


	public void BtnCannotClick()
	{
		
		Btns.SetActive(false);
		BtnsForGray.SetActive(true);
	}





	public void InitMyInfo()
	{
		// If buying is not allowed, the buy button's background is tinted green and the gray
		// button set replaces the clickable one. Otherwise the normal buttons are shown.
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
		{
			UISprite s= BuyTurntableTimesBtnObj.transform.FindChild("Background").GetComponent<UISprite>();
			s.color = Color.green;

			Btns.SetActive(false);
			BtnsForGray.SetActive(true);
		}
		else
		{
			Btns.SetActive(true);
			BtnsForGray.SetActive(false);
		}


		var TurntableCfg = AllWndInstance.Instance.ActivityTurnTableWndInstance.TurntableData;

		// 转盘道具奖励池
		var dropid = TurntableCfg.DropGroupID;
		// Must run before any spin, because it sets ForRewardIndex, which DoTurnRunningMove
		// divides by.
		InitRewardPool(dropid);


		// 活动截止时间
		if (!TurntableCfg.RankEndTime.Equals(string.Empty))
		{
			// The end time is stored as dash-separated text and must split into exactly four
			// parts. For example, "a-b-c-d" fills placeholders 0 to 3 of the format text. Any
			// other count leaves the label unchanged.
			var alist = TurntableCfg.RankEndTime.Split('-');
			if (alist.Length == 4)
			{
				ActivityCDTimeLb.text = string.Format(ViSealedDB<UITextStruct>.Data(100900).Name, alist[0], alist[1], alist[2], alist[3]) + ViSealedDB<UITextStruct>.Data(100901).Name;
			}

		}

		//领取截止时间
		if (!TurntableCfg.PrizeEndTime.Equals(string.Empty))
		{
			var alist = TurntableCfg.PrizeEndTime.Split('-');
			if (alist.Length == 4)
			{
				GetRewardCDTimeLb.text = string.Format(ViSealedDB<UITextStruct>.Data(100910).Name, alist[0], alist[1], alist[2], alist[3]) + ViSealedDB<UITextStruct>.Data(100911).Name;
			}
		}

		// 今日消费元宝次数
		EveryCostCashNum = TurntableCfg.CostYuanBao;
		refreshEveryDayCostCash();

		// DayCostList supplies two daily spending tiers. Each tier's cash threshold and bonus spin
		// count go to their own labels.
		TodayCostType1CashNum = TurntableCfg.DayCostList.Element0.YuanBao;
		refreshTodayType1CostCash();
		TodayCostType1TimesNum = TurntableCfg.DayCostList.Element0.TurnTimes;
		refreshTodayType1GetTurntableTimes();

		TodayCostType2CashNum = TurntableCfg.DayCostList.Element1.YuanBao;
		refreshTodayType2CostCash();
		TodayCostType2TimesNum = TurntableCfg.DayCostList.Element1.TurnTimes;
		refreshTodayType2GetTurntableTimes();

		// 我的排名
		MyRankNum = AllWndInstance.Instance.ActivityTurnTableWndInstance.MyTurntableRankNum;
		refreshMyRank();



		// 我的转盘信息
		int count = Player.LocalPlayer.Property.PlayerTurntableList.Count;

		// An empty list means the server has not sent this player's record yet, so every counter
		// is shown as zero and LastPrizeState keeps its current value.
		if (count == 0) // 第一次请求，我的数据为0
		{
			refreshMyTurnInfo();
		}
		else
		{
			myTurntableProperty = Player.LocalPlayer.Property.PlayerTurntableList[0].Property;

			var todayCost = myTurntableProperty.DayCostYuanBao.Value;
			var totalCost = myTurntableProperty.TotalCostYuanBao.Value;
			var score = myTurntableProperty.Score.Value;
			var leaveTimes = myTurntableProperty.TurnTimes.Value;

			refreshMyTurnInfo(todayCost, totalCost, score, leaveTimes);

			// Seeding the prize state here keeps a reward that was already granted from showing a
			// popup again on the next list update.
			LastPrizeState = (int)myTurntableProperty.PrizeState;
		}

		BuyTurntableTimesDetail.SetUnitPrice(TurntableCfg.TurnPrice);
		
	}

	/// <summary>
	/// Every argument defaults to 0, so a call with no arguments resets the four personal counters.
	/// </summary>
	void refreshMyTurnInfo(uint todaylCost = 0, uint totalCost = 0, uint scrore = 0, uint remainTimes = 0)
	{
		MyTodayCostNum = todaylCost;
		refreshMyTodayCost();
		
		MyScoreNum = scrore;
		refreshMyScore();
		
		MyTotalCostNum = totalCost;
		refreshMyTotalCost();
		
		RemainTimesNum = remainTimes;
		refreshMyRemainTimes();
	}

	void refreshEveryDayCostCash()
	{
		if (EveryDayCostCashLb != null)
		{
			EveryDayCostCashLb.text = string.Format("{0}{1}", EveryCostCashNum, TextCash);
		}
	}

	void refreshEveryDayGetTurntableTimes()
	{
		if (EveryDayCostTimesLb != null)
		{
			// Produces "<title>+<n>". The same pattern is used by both daily-tier spin labels.
			EveryDayCostTimesLb.text = string.Format("{0}+{1}", TextTurnableTimes, EveryCostTimesNum);
		}
	}

	void refreshTodayType1CostCash()
	{
		if (TodayCostCashType1Lb != null)
		{
			TodayCostCashType1Lb.text = string.Format("{0}{1}", TodayCostType1CashNum, TextCash);
		}
	}

	void refreshTodayType1GetTurntableTimes()
	{
		if (TodayCostCashType1TimesLb != null)
		{
			TodayCostCashType1TimesLb.text = string.Format("{0}+{1}", TextTurnableTimes, TodayCostType1TimesNum);
		}
	}

	void refreshTodayType2CostCash()
	{
		if (TodayCostCashType2Lb != null)
		{
			TodayCostCashType2Lb.text = string.Format("{0}{1}", TodayCostType2CashNum, TextCash);
		}
	}

	void refreshTodayType2GetTurntableTimes()
	{
		if (TodayCostCashType2TimesLb != null)
		{
			TodayCostCashType2TimesLb.text = string.Format("{0}+{1}", TextTurnableTimes, TodayCostType2TimesNum);
		}
	}

	void refreshMyRemainTimes()
	{
		if (RemainTimesLb != null)
		{
			string tmp = string.Empty;
			// While buying is not allowed, the count is shown as 0 whatever RemainTimesNum holds.
			// Otherwise values above 999 are capped: 1234 shows "999+" and 999 shows "999".
			if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
			{
				tmp = "0";
			}
			else
			{
				tmp = (RemainTimesNum > 999) ? ("999+") : (RemainTimesNum.ToString());
			}
			RemainTimesLb.text = string.Format("{0}{1}", TextRemainTimesTitle, tmp);
		}
	}

	void refreshMyTodayCost()
	{
		if (MyTodayCostLb != null)
		{
			MyTodayCostLb.text = MyTodayCostNum.ToString();
		}
	}

	void refreshRestTime()
	{
		if (RestTipsLb != null)
		{
			// RestTimeInfo is fixed to 6 here and fills the first placeholder of the reset-tip
			// text.
			RestTimeInfo = 6;
			RestTipsLb.text = string.Format(TextResetTips, RestTimeInfo);
		}
	}

	void refreshMyTotalCost()
	{
		if (MyTotalCostLb != null)
		{
			MyTotalCostLb.text = MyTotalCostNum.ToString();
		}
	}

	void refreshMyScore()
	{
		if (MyScoreLb != null)
		{
			MyScoreLb.text = MyScoreNum.ToString();
		}
	}

	void refreshMyRank()
	{
		if (MyRankLb != null)
		{
			MyRankLb.text = MyRankNum.ToString();
		}
	}





	/// <summary>
	/// Collects every DropPool row whose DropGroupID matches and puts one item head on each wheel
	/// slot. It needs at least one match, since element 0 is read without a check.
	/// </summary>
	void InitRewardPool(uint dropPoolId)
	{
		RewardPoollist.Clear();
		foreach (var item in ViSealedDB<DropPool>.Datas)
		{
			if (item.DropGroupID == dropPoolId)
			{
				RewardPoollist.Add(item);
			}
		}
		ForRewardIndex = RewardPoollist[0].ID;
		for (int i = 0; i < RewardPoollist.Count; ++i)
		{
			// Icons are placed only when the reward count equals the number of wheel slots. On a
			// mismatch, the error pair is logged once for every reward instead of once in total.
			if (RewardPoollist.Count == TurntableActionPanel.Positions.Length)
			{
				var pos = TurntableActionPanel.Positions[i];
				var itemSet = UICommonItemHeadComponent.CreateItemGameObject(pos.transform).GetComponent<UICommonItemHeadComponent>();
				var item = RewardPoollist[i];
				itemSet.SetEnableTips(true);
				itemSet.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, item.ItemID, true, itemCount: item.ItemCount);
				// The new head sits at (1,1,1) relative to its slot transform.
				itemSet.transform.localPosition = Vector3.one;
			}
			else
			{
				Debug.LogError("奖励和位置的数量不等！！！");
				Debug.LogError(string.Format("奖励数量：{0}\n 位置数量：{1}", RewardPoollist.Count, TurntableActionPanel.Positions.Length));
			}
		}
	}

	void BuyTurntableTimeBtnOnClick(GameObject go)
	{
		// While buying is not allowed, this click and all three spin clicks are ignored.
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
		{
			return;
		}

		if (BuyTurntableTimesDetail != null)
		{
			BuyTurntableTimesDetail.ShowDetialPanel();
		}
	}

	void RankRewardBtnOnClick(GameObject go)
	{
		TurntableScoreRankPanel.ShowPanel();
		// The rank panel is filled from the controller's rank list, which
		// RequestTurntableScoreRank refreshes after each spin.
		TurntableScoreRankPanel.InitDragList(((UIActivityTurntableWnd)_controller).TurntableRankPropertyList);
	}

	void Turntable50BtnOnClick(GameObject go)
	{
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
		{
			return;
		}

		LastTurnTiems = 50;
		((UIActivityTurntableWnd)_controller).RequestTurntableDrawReward(LastTurnTiems);
	}

	void Turntable10BtnOnClick(GameObject go)
	{
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
		{
			return;
		}

		LastTurnTiems = 10;
		((UIActivityTurntableWnd)_controller).RequestTurntableDrawReward(LastTurnTiems);
			
	}

	void Turntable1BtnOnClick(GameObject go)
	{
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.CanBuyTurntableTimes() == false)
		{
			return;
		}

		if (TurntableActionPanel != null)
		{
			// Unlike the 10 and 50 spin buttons, the single spin is sent only when the wheel panel
			// is assigned.
			LastTurnTiems = 1;
			((UIActivityTurntableWnd)_controller).RequestTurntableDrawReward(LastTurnTiems);
		}
	}



	/// <summary>
	/// Called once a draw result is known. It starts the wheel animation, schedules the effect
	/// render-queue change, and requests fresh rank data.
	/// </summary>
	public void DoTurnRunningMove(int RangeIndex)
	{
		// Maps the result index onto a wheel position by taking it modulo the first pool entry's
		// ID. For example, 13 % 8 gives 5. A zero ID would throw DivideByZeroException.
		var tmp = RangeIndex % ForRewardIndex;
		TurntableActionPanel.Status(tmp);
		StartCoroutine(DelaySetRenderQ());

		((UIActivityTurntableWnd)_controller).RequestTurntableScoreRank();
	}


	IEnumerator DelaySetRenderQ()
	{
		// The effect's render queue is changed 0.1 s after the wheel's Status call, not in the
		// same frame.
		yield return new WaitForSeconds(0.1f);
		theEffectRenderQ.renderQueue = UIRenderQueue.UIRenderQ.Q3018;
	}


	public override void AddEventListener()
	{
		base.AddEventListener();

		// Ending the callback first, which is the same call RemoveEventListener makes, resets it
		// before it is attached again. Repeated AddEventListener calls therefore reuse one
		// callback object.
		PlayerTurntableListUpdateCallBack.End();
		Player.LocalPlayer.Property.PlayerTurntableList.UpdateArrayCallbackList.Attach(PlayerTurntableListUpdateCallBack, _OnPlayerTurntableListUpdateCallBack);

		// 购买次数 点击
		UIEventListener.Get(BuyTurntableTimesBtnObj).onClick = BuyTurntableTimeBtnOnClick;
		
		// 排行奖励 点击
		UIEventListener.Get(RankRewardBtnObj).onClick = RankRewardBtnOnClick;
		
		// 转50次
		UIEventListener.Get(Turntable50BtnObj).onClick = Turntable50BtnOnClick;
		
		// 转10次
		UIEventListener.Get(Turntable10BtnObj).onClick = Turntable10BtnOnClick;
		
		// 转1次
		UIEventListener.Get(Turntable1BtnObj).onClick = Turntable1BtnOnClick;

		// 规则
		UIEventListener.Get(TheRuleBtnObj).onClick = TurntableRuleBtnOnClick;
	}

	void TurntableRuleBtnOnClick(GameObject go)
	{
		// The rule window is opened before SetData fills it with its text IDs.
		_GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);

		// 设置内容显示的ID
		AllWndInstance.Instance.RuleViewWndInstance.SetData(3072, 3073, 3076, true);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

		PlayerTurntableListUpdateCallBack.End();
	}

	public ViAsynCallback<ReceiveDataPlayerTurntableProperty> GetPlayerTurntableListUpdateCallBack()
	{
		return PlayerTurntableListUpdateCallBack;
	}

	/// <summary>
	/// Handles a server update to the player's turntable record. It refreshes the personal counters
	/// and the buy panel's remaining count, then hides the buy panel and checks whether a rank
	/// reward was just granted.
	/// </summary>
	public void _OnPlayerTurntableListUpdateCallBack(uint eventID, ReceiveDataPlayerTurntableProperty node)
	{
		var todayCost = node.DayCostYuanBao.Value;
		var totalCost = node.TotalCostYuanBao.Value;
		var score = node.Score.Value;
		var leaveTimes = node.TurnTimes.Value;
		
		refreshMyTurnInfo(todayCost, totalCost, score, leaveTimes);

		BuyTurntableTimesDetail.TurntablRemainTimesLb.text = leaveTimes.ToString();
		// The flag limits the after-purchase feedback to a single update. A registered smart-buy
		// delegate takes the place of the standard purchased-times display, and the flag is
		// cleared either way.
		if (AllWndInstance.Instance.ActivityTurnTableWndInstance.UnLockShowBuyFactTimes)
		{
			if (AllWndInstance.Instance.ActivityTurnTableWndInstance._onSmartBuyTimesBackDele != null)
			{
				AllWndInstance.Instance.ActivityTurnTableWndInstance.DoSmartBuyTimesBackDelegate();
			}
			else
			{
				// 显示购买次数
				BuyTurntableTimesDetail.ShowBuyTurntableGetTimesFact();
			}
			AllWndInstance.Instance.ActivityTurnTableWndInstance.UnLockShowBuyFactTimes = false;
		}
		
		BuyTurntableTimesDetail.HideDetailPanel();
		
		var prizeState = node.PrizeState;
		// LastPrizeState is updated before the popup is shown, so later updates carrying the same
		// state don't show the rank reward again.
		if ((int)prizeState != LastPrizeState && (int)prizeState > 0)
		{
			LastPrizeState = (int)prizeState;

			TurntableScoreRankPanel.GetRewardAlready();
			TurnDrawShowRewardMgr.ShowGetRankRewardPanel(TurntableScoreRankPanel.MyReward);
		}
	}
	

	public void RefreshMyRank()
	{
		// Reads the rank from the owning controller, which holds the value from the latest rank
		// response.
		MyRankNum = ((UIActivityTurntableWnd)_controller).MyTurntableRankNum;
		refreshMyRank();
	}












	// 返回按钮
	public void _BackBtnOnClick(GameObject go)
	{
		// Navigates back through the parent controller, and does nothing if either the controller
		// or its parent is missing.
		if (_GetController() != null)
		{
			ViewController viewController = _GetController().GetParent();
			if (viewController != null)
			{
				viewController.Back();
			}
		}
	}
}
