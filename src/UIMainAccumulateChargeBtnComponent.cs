/*
 * Drives the main-screen button for the cumulative recharge activity. Show requests fresh activity
 * data and sets the title. The response handler then shows or hides the button by the activity's
 * time window and decides the red dot. init must run first, because the handler calls Reposition
 * on the parent component that init stores.
 */
using System;
using UnityEngine;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;

public class UIMainAccumulateChargeBtnComponent : MonoBehaviour
{
    UIMainComponent parentComponent;
    [SerializeField] // 视觉提示的小红点
    GameObject TipPoint;
    [SerializeField] // 统一借用NoticeLabel作为标签
    UILabel TitleLabel;
    public void init(UIMainComponent parentComponent)
    {
        this.parentComponent = parentComponent;
        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = OnBtnClick;
    }

    public void Show()
    {
        // 每次都重新请求累充数据，因为累充次数可能被重置，或者提供新的累充活动
        PlayerCellInvoker.PlayerRequestActivityDailyRecharge(Player.LocalPlayer);


        if (TitleLabel != null)
        {
            // The title comes from text table entry 3120 and is skipped when no label is assigned.
            TitleLabel.text = ViSealedDB<UITextStruct>.Data(3120).Name;
        }
    }

    /// <summary>
    /// 根据最新的累充活动，刷新按钮状态
    /// </summary>
    /// <param name="dailyRechargeProperty"></param>
    public void OnResponePlayerActivityDailyRecharge(DailyRechargeProperty dailyRechargeProperty)
    {
        bool isActivityAvailable = true;
        //当前时间
        if (!ActivityIsOpen(dailyRechargeProperty)) isActivityAvailable = false;

        // The parent is laid out again only when visibility actually changes, not on every
        // response.
        if (isActivityAvailable != this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(isActivityAvailable);
            parentComponent.Reposition();
        }

        // 红点显示
        TipPoint.SetActive(false);
        if (isActivityAvailable)
        {
            ReceiveDataDailyFirstCharge dailyChargeData;
            // TryGetValue leaves dailyChargeData null when the player has no record for this
            // activity ID, and the test below treats that like a zero amount.
            Player.LocalPlayer.Property.DailyFirstChargeList.TryGetValue(
                    new ViStreamUInt32(dailyRechargeProperty.ID), out dailyChargeData
            );

            if ((dailyChargeData == null || dailyChargeData.DaliyChargeRMB.Value == 0) && !AllWndInstance.Instance.UIAccumulateChargeWndInstance.isRead)
            {
                // 当前累充活动存在，且累充金额为0，且有活动可领取尚未领取（活动未读）
                TipPoint.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 判断当前时段是否有累充活动开启
    /// </summary>
    /// <param name="dailyRechargeProperty"></param>
    /// <returns></returns>
    bool ActivityIsOpen(DailyRechargeProperty dailyRechargeProperty)
    {
        // An ID of 0 always counts as closed. Otherwise both bounds are inclusive: with start 100
        // and end 200, time 200 is open and time 201 is closed.
        if (dailyRechargeProperty.ID == 0) return false;
        long start = dailyRechargeProperty.StartTime;
        long end = dailyRechargeProperty.StartEnd;

        //当前时间
        long currTime = (long)ViTimerInstance.ServerTime;
        if (currTime < start || currTime > end)
            return false;
        return true;
    }

    void OnBtnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACCUMULATE_CHARGE);
    }
}
