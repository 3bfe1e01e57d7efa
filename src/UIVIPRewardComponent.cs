/*
 * Runs the VIP reward page, which has a daily tab and a weekly tab. It builds one list of pack
 * data per tab from the VIP tables and the local player's properties and hands each list to its
 * drag panel. The panel calls onRefreshCallback to bind an entry to a pooled item view. Listeners
 * on VIP level, VIP experience, weekly buy counts and the daily-received flag rebuild or redraw
 * the lists and the tip markers on the tab buttons. The listeners are attached in
 * AddEventListener, and all four are ended in DeleteEventListener.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIVIPRewardComponent : ActivityScriptManager
{
	public GameObject rewardContainer;

    protected UIDragPanelOptimise _dragPanelDaily;
    protected UIDragPanelOptimise _dragPanelWeekly;
    public UIButton btnSwitchDaily;
    public UIButton btnSwitchWeekly;
    public UIToggle toggleDaily;

    public Transform dailyContainer;
    public Transform weeklyContainer;

	private GameObject tipDailyButton;
	private GameObject tipWeeklyButton;

	/// <summary>
	/// Nothing in this class assigns this field, so it stays 0; it is the buy count used for packs
	/// that have no server entry.
	/// </summary>
	private int Init_Point_Num;

	private List<UIVIPPackData> listPackDaily = new List<UIVIPPackData>();
	private List<UIVIPPackData> listPackWeekly = new List<UIVIPPackData>();

	protected int Max_Daily_Page_Num = 2;
	protected int Max_Weekly_Page_Num = 3;

	private ViAsynCallback<ViReceiveDataNode, object> _vipLevelUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _dailyPackReceived = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _buyPointUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _depositUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void Show()
    {
        base.Show();

    }

    public override void AddReference()
    {
		base.AddReference();

		// Sets the flag that isNeedToTipWeeklyReward requires before the weekly tip can show.
		ActivityManager.Instance.isWeeklyRewardVIPTiped = true;

        // Children are looked up by name; if a name is missing, Find returns null and the next
        // call throws.
        dailyContainer = transform.Find("Container_Daily");
        _dragPanelDaily = dailyContainer.Find("Panel_Daily").GetComponent<UIDragPanelOptimise>();
        weeklyContainer = transform.Find("Container_Weekly");
        _dragPanelWeekly = weeklyContainer.Find("Panel_Weekly").GetComponent<UIDragPanelOptimise>();

        btnSwitchDaily = transform.Find("Btn_Daily").GetComponent<UIButton>();
		tipDailyButton = btnSwitchDaily.transform.Find("Tip").gameObject;
        btnSwitchWeekly = transform.Find("Btn_Weekly").GetComponent<UIButton>();
		tipWeeklyButton = btnSwitchWeekly.transform.Find("Tip").gameObject;
        toggleDaily = btnSwitchDaily.GetComponent<UIToggle>();
		// The lists are loaded before the toggle is set, so a switch to the daily tab has data to
		// show.
		initData();

		if (toggleDaily != null)
			toggleDaily.value = true;
    }

    public override void Hide()
    {
        base.Hide();
        
    }

    public override void Init()
    {
        base.Init();
        
    }

	private void initData()
    {
        loadDailyData(ref listPackDaily);
        loadWeeklyData(ref listPackWeekly);
		// Orders the weekly packs by buy level, lowest first.
		listPackWeekly.Sort(SortWeeklyDataList);
		updateButtonTip();
    }

	private void onVIPLevelUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		// A level change alters which packs exist and which are qualified, so the lists are
		// rebuilt and not just redrawn.
		initData();
		updateView();
	}

	private void onDailyPackReceived(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		// Only the tip changes here; the daily item redraws itself through its own listener.
		updateButtonTip();
	}

    public override void AddEventListener()
    {
		base.AddEventListener();

        EventDelegate.Set(toggleDaily.onChange, onSwitchTab);

        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_vipLevelUpdateCallback, onVIPLevelUpdate);
        Player.LocalPlayer.Property.VipExp.CallbackList.Attach(_depositUpdateCallback, onDepositUpdate);
        Player.LocalPlayer.Property.VipWeekBuyList.CallbackList.Attach(_buyPointUpdateCallback, onBuyPointUpdate);
        Player.LocalPlayer.Property.VipDailyReceived.CallbackList.Attach(_dailyPackReceived, onDailyPackReceived);
    }

	public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        // Ending the callbacks detaches them from the player properties, so a closed page receives
        // no updates.
        _vipLevelUpdateCallback.End();
        _depositUpdateCallback.End();
		_buyPointUpdateCallback.End();
		_dailyPackReceived.End();
    }

	private void onBuyPointUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
	{
        // The popup shows the reward that the weekly item stored when its buy button was pressed.
        showReceiveReward();
		updateView();
	}

    protected void showReceiveReward()
    {
        AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(AllWndInstance.Instance.VIPWndInstance.currentWeeklyReward, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
    }

	private void onDepositUpdate(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		// Only redraws; each daily item recomputes the missing deposit from the current VipExp.
		updateDailyView();
	}

    private void onSwitchTab()
    {
        if (toggleDaily.value)
        {
            switchToDaily();
        }
        else
        {
            switchToWeekly();
			// Opening the weekly tab sets the flag and refreshes the weekly tip.
			ActivityManager.Instance.isWeeklyRewardVIPTiped = true;
			updateWeeklyButtonTip();
        }
    }

    private void switchToDaily()
    {
        dailyContainer.gameObject.SetActive(true);
        weeklyContainer.gameObject.SetActive(false);

        _dragPanelDaily.Begin(listPackDaily, onRefreshCallback, Max_Daily_Page_Num);
    }

    private void switchToWeekly()
    {
        dailyContainer.gameObject.SetActive(false);
        weeklyContainer.gameObject.SetActive(true);

        _dragPanelWeekly.Begin(listPackWeekly, onRefreshCallback, Max_Weekly_Page_Num);
    }

	private void loadDailyData(ref List<UIVIPPackData> list)
    {
        // The same list object is cleared and refilled in place.
        list.Clear();
		int currentVIPLevel = (int)Player.LocalPlayer.Property.VIPLevel;
		// The current level's row gives the qualified pack, which is added only when its daily
		// reward id is not zero.
		uint currentRewardID = (uint)getVRS(currentVIPLevel).DailyReward;
		if (isValidRewardID(currentRewardID))
		{
			var uipd = new UIVIPPackData();
			uipd.packID = getVRS(currentVIPLevel).ID;
			uipd.rewardID = currentRewardID;
			uipd.reward = getRewardStruct(currentRewardID);
            uipd.isCollected = isDailyPackCollected();
			uipd.isQulified = true;
			uipd.showVIPLevel = (int)Player.LocalPlayer.Property.VIPLevel;
			list.Add(uipd);
		}

		// A preview of the next level's pack, marked as not qualified, follows the current one.
		// With 11 level rows the top level is 10, so a player at level 10 gets no preview.
		if (currentVIPLevel < getMaxVIPLevel() && isValidRewardID((uint)getVRS(currentVIPLevel + 1).DailyReward))
		{
			var nextPack = new UIVIPPackData();
			nextPack.packID = getVRS(currentVIPLevel + 1).ID;
			nextPack.rewardID = (uint)getVRS(currentVIPLevel + 1).DailyReward;
			nextPack.reward = getRewardStruct(nextPack.rewardID);
			nextPack.isCollected = false;
			nextPack.isQulified = false;
			nextPack.showVIPLevel = currentVIPLevel + 1;
			list.Add(nextPack);
		}
    }

	private bool isValidRewardID(uint rewardID)
	{
		return rewardID != 0;
	}

	private bool isDailyPackCollected()
	{
		// Any value other than 0 counts as collected here, while dailyRewardCollected accepts only
		// 1.
		return Player.LocalPlayer.Property.VipDailyReceived != (byte)UIVIPDailyPackItem.VIPDailyRewardState.Qualified;
	}

	private void loadWeeklyData(ref List<UIVIPPackData> list)
    {
        list.Clear();

		int currentVIPLevel = (int)Player.LocalPlayer.Property.VIPLevel;

		var weeklyRewardList = ViSealedDB<VipWeekRewardStruct>.Datas;
		for (int i = 0, len = weeklyRewardList.Count; i < len; i++)
		{
			VipWeekRewardStruct vwrs = weeklyRewardList[i];

            // ShowNeedVip decides whether a pack is listed and BuyNeedVip decides whether it can
            // be bought. For example, with ShowNeedVip 3, BuyNeedVip 5 and level 4, the pack is
            // listed but not qualified.
            if (vwrs.ShowNeedVip <= currentVIPLevel)
			{
				if (vwrs.WeekReward == 0)
					continue;

				var unit = new UIVIPPackData();
				unit.packID = vwrs.ID;
				unit.rewardID = (uint)vwrs.WeekReward;
				unit.reward = getRewardStruct(unit.rewardID);
				unit.isQulified = currentVIPLevel >= vwrs.BuyNeedVip;
                unit.buyMaxCount = vwrs.MaxBuyCount;
				unit.buyDiscount = vwrs.SaleOffRate;
				unit.buyPrice = vwrs.BuyNeedMoney;
				unit.showVIPLevel = vwrs.BuyNeedVip;
				list.Add(unit);
			}
		}
    }

	/// <summary>
	/// Sorts ascending by showVIPLevel; List.Sort is not stable, so packs with equal levels may
	/// change order.
	/// </summary>
	public int SortWeeklyDataList(UIVIPPackData a, UIVIPPackData b)
	{
		int aLevel = a.showVIPLevel;
		int bLevel = b.showVIPLevel;

		if (aLevel > bLevel)
		{
			return 1;
		}
		else if(aLevel < bLevel)
		{
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Keyed by VIP level; a missing entry logs an error and returns -1.
	/// </summary>
	private int getWeeklyPackBuyCount(int vipLevel)
	{
		ViStreamUInt32 vipLevelKey = new ViStreamUInt32((uint)vipLevel);
		ReceiveDataUInt8Property buyCount;

		if (Player.LocalPlayer.Property.VipWeekBuyList.TryGetValue(vipLevelKey, out buyCount))
		{
			return (int)buyCount.Value;
		}

		HayDebug.LogError("can't get the vip weekly pack buy count!");
		return -1;
	}

    private void updateView()
    {
        updateDailyView();
        updateWeeklyView();
		updateButtonTip();
    }

	private void updateButtonTip()
	{
		updateDailyButtonTip();
		updateWeeklyButtonTip();
	}

	private void updateDailyButtonTip()
	{
		NGUITools.SetActive(tipDailyButton, !dailyRewardCollected);
	}

	private void updateWeeklyButtonTip()
	{
		NGUITools.SetActive(tipWeeklyButton, isNeedToTipWeeklyReward);
	}

	public bool dailyRewardCollected
	{
		get
		{
			return Player.LocalPlayer.Property.VIPLevel.Value >= 0 && 
				Player.LocalPlayer.Property.VipDailyReceived == 1/*1表示已收取*/;
		}
	}

	public bool isNeedToTipWeeklyReward
	{
		get
		{
			// The weekly tip shows only when the flag is set and a qualified pack still has
			// purchases left.
			return ActivityManager.Instance.isWeeklyRewardVIPTiped && haveAnyWeeklyRewardToBuy;
		}
	}

	public bool haveAnyWeeklyRewardToBuy
	{
		get
		{
            if (listPackWeekly.Count <= 0)
            {
                return false;
            }

			for (int i = 0, len = listPackWeekly.Count; i < len; i++)
			{
				if (listPackWeekly[i].isQulified)
				{
					int currentBought = getWeeklyPackBuyCountByID(listPackWeekly[i].packID);
					// The remaining buys are the pack's maximum minus the server's count; for
					// example, 3 minus 1 leaves 2.
					int leftBuyCount = listPackWeekly[i].buyMaxCount - currentBought;
					return leftBuyCount > 0;
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Keyed by pack id; a pack with no entry counts as 0 bought.
	/// </summary>
	private int getWeeklyPackBuyCountByID(int packID)
	{
		ViStreamUInt32 vipLevelKey = new ViStreamUInt32((uint)packID);
		ReceiveDataUInt8Property buyCount;

		if (Player.LocalPlayer.Property.VipWeekBuyList.TryGetValue(vipLevelKey, out buyCount))
		{
			return (int)buyCount.Value;
		}

		return Init_Point_Num;
	}

	private void updateDailyView()
    {
        _dragPanelDaily.Begin(listPackDaily, onRefreshCallback, Max_Daily_Page_Num);
    }

    private void updateWeeklyView()
    {
        _dragPanelWeekly.Begin(listPackWeekly, onRefreshCallback, Max_Weekly_Page_Num);
    }

	/// <summary>
	/// Called by the drag panel for each visible slot; setting data on the slot's item view redraws
	/// it.
	/// </summary>
	private void onRefreshCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		UIVIPPackData packData = (UIVIPPackData)dataElement;
		UIVIPPackItem uivpi = go.GetComponent<UIVIPPackItem>();
		uivpi.data = packData;
	}

	private int getMaxVIPLevel()
	{
		// Treats the table as one row per VIP level starting at 0, so the highest level is the row
		// count minus 1.
		return ViSealedDB<VipRewardStruct>.Datas.Count - 1;
	}

	private VipRewardStruct getVRS(int vipLevel)
	{
		return ViSealedDB<VipRewardStruct>.Data(vipLevel);
	}

	private RewardStruct getRewardStruct(uint rewardID)
	{
		return ViSealedDB<RewardStruct>.Data(rewardID);
	}
}
