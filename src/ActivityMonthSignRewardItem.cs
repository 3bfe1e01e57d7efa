/*
 * One card entry, month or lifetime, in the month-sign panel. Awake finds the child widgets, wires
 * the button clicks, and attaches callbacks to the player's last month-card and lifetime-card
 * claim times; OnDestroy ends those callbacks. SetData must run first: it sets myType and decides
 * which of the recharge, claim and claimed buttons is visible, from ownership and from whether
 * today's reward was already claimed. A claim click sends a request to the server. When a claim
 * time changes, the callbacks show the reward popup, refresh this item if its type matches, and
 * refresh the welfare red-dot tip.
 */
using UnityEngine;
using System;

public class ActivityMonthSignRewardItem : MonoBehaviour
{
    public UITexture icon;
    public UILabel title;
    public UILabel desLabel;
    public UILabel remainTimeLabel;

    public GameObject rechargeBtn;
    public GameObject getRewardBtn;

    public ActivityMonthSignRewardComp.MonthCardType myType;

    public GameObject rewardDoneBtn;

    public UILabel CostTitleLb;
    public UILabel labelCostInfo;

    /// <summary>
    /// RechargeStruct key read for the month card's price label.
    /// </summary>
    public int MonthCardID
    {
        get { return 30; }
    }

    /// <summary>
    /// RechargeStruct key read for the lifetime card's price label.
    /// </summary>
    public int LifeCardID
    {
        get { return 31; }
    }

    /// <summary>
    /// Handles attached in AddEventListener and ended in OnDestroy.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveMonthCardUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveLifeCardUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public void Awake()
    {
        // References must be found first, because AddEventListener registers clicks on rechargeBtn
        // and getRewardBtn.
        AddReference();
        AddEventListener();
    }

    public void AddReference()
    {
        // A missing child path makes Find return null, so the chained GetComponent call throws.
        // CostTitleLb is not looked up here and must already reference a label before SetData
        // runs.
        icon = transform.Find("BG/Icon").GetComponent<UITexture>();
        title = transform.Find("Title").GetComponent<UILabel>();
        desLabel = transform.Find("DesLabel").GetComponent<UILabel>();
        remainTimeLabel = transform.Find("RemainTimeLabel").GetComponent<UILabel>();
        rechargeBtn = transform.Find("RechargeBtn").gameObject;
        getRewardBtn = transform.Find("GetRewardBtn").gameObject;
        rewardDoneBtn = transform.Find("RewardDoneBtn").gameObject;
        labelCostInfo = transform.Find("Label_CostInfo").GetComponent<UILabel>();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(rechargeBtn).onClick = OnRechargeBtnClick;
        UIEventListener.Get(getRewardBtn).onClick = OnGetRewardBtnClick;
        // Each instance attaches to both claim-time properties, whatever its type.
        Player.LocalPlayer.Property.LastMonthCardTime.CallbackList.Attach(ReceiveMonthCardUpdateCallBack, OnMonthCardUpdateCallBack);
        Player.LocalPlayer.Property.LastLifeCardTime.CallbackList.Attach(ReceiveLifeCardUpdateCallBack, OnLifeCardUpdateCallBack);
    }
    void OnDestroy()
    {
        // Ending the handles stops callbacks from reaching this destroyed component.
        ReceiveMonthCardUpdateCallBack.End();
        ReceiveLifeCardUpdateCallBack.End();
    }

    public void SetData(ActivityMonthSignRewardComp.MonthCardType cardType)
    {
        //给出充值ID。。
        myType = cardType;
        // The lifetime card counts as owned when LifeTimeCardBought is nonzero; the month card
        // counts as owned while its remaining days are above 0.
        if (cardType == ActivityMonthSignRewardComp.MonthCardType.LifeCard)
        {
            desLabel.text = ViSealedDB<UITextStruct>.Data(1642).Name + GetYuanBaoCount((int)ConstValue.LifeTimeCardRewardID) + ViSealedDB<UITextStruct>.Data(19).Name;
            // The price label is "NT$ " followed by the RechargeRMB of the card's recharge row.
            CostTitleLb.text = "NT$ " + ViSealedDB<RechargeStruct>.GetData(LifeCardID).RechargeRMB;

            if (Player.LocalPlayer.Property.LifeTimeCardBought == 0)
            {
                rechargeBtn.SetActive(true);
                getRewardBtn.SetActive(false);
                rewardDoneBtn.SetActive(false);
                remainTimeLabel.text = ViSealedDB<UITextStruct>.Data(1640).Name;

                //支付商品的真实值 获取 主界面货币的名称 + 真实值的数量
                uint cost = AllWndInstance.Instance.UIRechargeWndInstance.GetChargeCost(AllWndInstance.Instance.UIRechargeWndInstance.PERMANENT_CARD_ID);
                labelCostInfo.text = string.Format(ViSealedDB<UITextStruct>.Data(1646).Name, cost);

            }
            else
            {
                rechargeBtn.SetActive(false);
                // Claim and claimed buttons are mutually exclusive, both driven by whether the
                // last claim fell on today.
                getRewardBtn.SetActive(TodayCanGetReward((ulong)Player.LocalPlayer.Property.LastLifeCardTime));
                rewardDoneBtn.SetActive(!TodayCanGetReward((ulong)Player.LocalPlayer.Property.LastLifeCardTime));
                remainTimeLabel.text = ViSealedDB<UITextStruct>.Data(1641).Name;
                //动态信息至为空
                labelCostInfo.text = string.Empty;
            }
        }
        else
        {
            desLabel.text = ViSealedDB<UITextStruct>.Data(1642).Name + GetYuanBaoCount((int)ConstValue.MonthCardRewardID) + ViSealedDB<UITextStruct>.Data(19).Name;
            CostTitleLb.text = "NT$ " + ViSealedDB<RechargeStruct>.GetData(MonthCardID).RechargeRMB;

            // Because GetRemainDay truncates, a card with under one day left already shows the buy
            // state here.
            if (GetRemainDay((ulong)Player.LocalPlayer.Property.MonthCardEndTime) <= 0)
            {
                rechargeBtn.SetActive(true);
                getRewardBtn.SetActive(false);
                rewardDoneBtn.SetActive(false);
                remainTimeLabel.text = ViSealedDB<UITextStruct>.Data(1643).Name;

                //支付商品的真实值 获取 主界面货币的名称 + 真实值的数量
                uint cost = AllWndInstance.Instance.UIRechargeWndInstance.GetChargeCost(AllWndInstance.Instance.UIRechargeWndInstance.MONTH_CARD_ID);
                labelCostInfo.text = string.Format(ViSealedDB<UITextStruct>.Data(1646).Name, cost);

            }
            else
            {
                rechargeBtn.SetActive(false);
                getRewardBtn.SetActive(TodayCanGetReward((ulong)Player.LocalPlayer.Property.LastMonthCardTime));
                rewardDoneBtn.SetActive(!TodayCanGetReward((ulong)Player.LocalPlayer.Property.LastMonthCardTime));
                // The remaining-days label is text 1644, then the day count, then text 1645.
                remainTimeLabel.text = ViSealedDB<UITextStruct>.Data(1644).Name + GetRemainDay((ulong)Player.LocalPlayer.Property.MonthCardEndTime) + ViSealedDB<UITextStruct>.Data(1645).Name;
                //动态信息至为空
                labelCostInfo.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// 计算月卡的剩余天数 
    /// </summary>
    public int GetRemainDay(ulong ServerTime)
    {
        // A zero or unset end time counts as 0 days left.
        if (ServerTime < 1)
        {
            return 0;
        }
        DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // The stored value is divided by 100 to get seconds, then eight hours are subtracted
        // before adding to the local-time epoch.
        DateTime purchaseTime = startTime.AddSeconds(ServerTime / 100 - 8 * 3600);
        DateTime current = ViTimerInstance.ServerDateTime();
        // TimeSpan.Days truncates toward zero: 1 day 23 hours left gives 1, 23 hours gives 0, and
        // a past end time gives 0 or a negative count.
        return purchaseTime.Subtract(current).Days;
    }

    /// <summary>
    /// 判断今日月卡奖励是否可领取  为true可领取
    /// </summary>
    public bool TodayCanGetReward(ulong ServerTime)
    {
        if (ServerTime < 1)
        {
            // A zero claim time means nothing was claimed yet, so the reward is available.
            return true;
        }
        DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        DateTime purchaseTime = startTime.AddSeconds(ServerTime / 100 - 8 * 3600);
        DateTime current = ViTimerInstance.ServerDateTime();
        // Only the calendar date matters: a claim at 23:59 and a check at 00:01 the next day allow
        // a new claim.
        if (purchaseTime.Day == current.Day && purchaseTime.Month == current.Month && purchaseTime.Year == current.Year)
        {
            return false;
        }
        return true;
    }

    private int GetYuanBaoCount(int RewardID)
    {
        RewardStruct data = ViSealedDB<RewardStruct>.GetData(RewardID);

        // Returns the count of the first money node whose item is YuanBao; nodes with no count or
        // item ID 0 are skipped, and 0 comes back if none match.
        for (int i = 0; i < data.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode node = data.RewardNodeList[i];

            if (node.ItemCount <= 0 || node.ItemID == 0)
            {
                continue;
            }
            int itemCount = 0;
            // When RalationTypeEnter is set, the count is forced to 0, so the description shows 0.
            if (UIRalationComponent.RalationTypeEnter)//关系类型倍增系统
            {
                itemCount = 0;
            }
            else
            {
                itemCount = node.ItemCount;
            }

            // 如果物品是货币
            if (node.ItemType.Value == (uint)eItemReward.EIR_Money)
            {
                if (node.ItemID == (uint)ECurrency.E_YuanBao)
                {
                    return itemCount;
                }
            }
        }
        return 0;
    }

    private void OnRechargeBtnClick(GameObject go)
    {
        // Relies on myType having been set by SetData; before that it keeps its serialized or
        // default value.
        if (myType == ActivityMonthSignRewardComp.MonthCardType.MonthCard)
        {
            directChargeMonthCard();
        }
        else
        {
            directChargeForeverCard();
        }
    }

    private void directChargeMonthCard()
    {
        AllWndInstance.Instance.UIRechargeWndInstance.DirectChargeMonthCard();
    }

    private void directChargeForeverCard()
    {
        AllWndInstance.Instance.UIRechargeWndInstance.DirectChargeForeverCard();
    }

    private void OnGetRewardBtnClick(GameObject go)
    {
        if (myType == ActivityMonthSignRewardComp.MonthCardType.MonthCard)
        {
            // The request code is 1 for the month card and 2 for the lifetime card.
            PlayerCellInvoker.PlayerRequestReciveRechargeCardReward(Player.LocalPlayer, 1);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestReciveRechargeCardReward(Player.LocalPlayer, 2);
        }
    }

    private void OnMonthCardUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The reward popup opens whenever the month-card reward row exists, even if this item
        // shows the lifetime card.
        RewardStruct reward = ViSealedDB<RewardStruct>.GetData((int)ConstValue.MonthCardRewardID);
        if (reward != null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            //设置奖励
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
        }
        if (myType == ActivityMonthSignRewardComp.MonthCardType.MonthCard)
        {
            // Only the month-card item reloads its labels and buttons after a new claim.
            SetData(ActivityMonthSignRewardComp.MonthCardType.MonthCard);
        }
        //刷新红点
        AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_VIP_MONTH_CARD);
    }
    private void OnLifeCardUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The popup shows the lifetime-card reward row whenever it exists, whatever this item's
        // type.
        RewardStruct reward = ViSealedDB<RewardStruct>.GetData((int)ConstValue.LifeTimeCardRewardID);
        if (reward != null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            //设置奖励
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
        }
        if (myType == ActivityMonthSignRewardComp.MonthCardType.LifeCard)
        {
            // Only the lifetime-card item reloads its labels and buttons after a new claim.
            SetData(ActivityMonthSignRewardComp.MonthCardType.LifeCard);
        }
        //刷新红点
        AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshTipStateByType(OperatorActionType.ACTION_VIP_MONTH_CARD);
    }
}
