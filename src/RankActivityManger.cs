/*
 * Decides from a server-sent list of ranking activities whether any is running now, and passes the
 * running ones to the activity screens. CheckHasRankActivity is the entry point. It clears the
 * previous result and scans the list for an entry whose start and end window contains the server
 * time. It then refreshes the main window's top-right icon, rebuilds both listInActivity (tab
 * headers) and ActicityRankPropertyList through AnalysisActivityHandle, hands the headers to
 * ActivityManager and, when asked to, opens the welfare window. Server times and the current
 * server time are both divided by 100 before they are compared or formatted.
 */
using System;
using System.Collections.Generic;

/// <summary>
///排行榜活动
/// </summary>
public class RankActivityManger
{

    private static RankActivityManger _mInstance = null;
    public static RankActivityManger Instance
    {
        get
        {
            // Creates the single instance on first access; later reads return the same object.
            if (_mInstance == null)
            {
                _mInstance = new RankActivityManger();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Set only by CheckHasRankActivity, after ResetInfo has cleared it, when at least one entry's
    /// window contains the server time.
    /// </summary>
    private bool IsHasRankActivity;//是否有排行榜活动
    public bool IsRankButtonEnter;//是否按排行榜图标进入的

    public bool IsShowRankActivity;
    public bool IsFristEnterGame = true;
    /// <summary>
    /// Rebuilt on every check with only the running entries. Its ActivityRankType holds the mapped
    /// OperatorActionType value, not the raw server type. HasRankActivity reads its count.
    /// </summary>
    public List<ActicityRankProperty> ActicityRankPropertyList = new List<ActicityRankProperty>();

    /// <summary>
    /// Tab headers for the running entries, in server order. ResetInfo clears it and
    /// AnalysisActivityHandle fills it.
    /// </summary>
    private List<ActionHeaderProperty> listInActivity = new List<ActionHeaderProperty>();

    public bool IsStartRequestRankData;//开启请求


    public bool GetIsHasRankActivity()
    {
        return IsHasRankActivity;
    }

    public void RequestActivityRankData()
    {
        // Only sends the request for the local player; this method does not wait for or handle a
        // reply.
        PlayerCellInvoker.PlayerRequestActivityRankData(Player.LocalPlayer);
    }
    /// <summary>
    /// 检测是否有活动
    /// </summary>
    public void CheckHasRankActivity(List<ActicityRankProperty> kActicityRankProperty)
    {
        // ResetInfo must run first because AnalysisActivityHandle only appends to listInActivity;
        // without the clear, each check would add the same tabs again.
        ResetInfo();
        long currentServerTime = (long)(ViTimerInstance.ServerTime / 100);

        for (int i = 0; i < kActicityRankProperty.Count; i++)
        {
            ActicityRankProperty aItem = kActicityRankProperty[i];
            // Both bounds are inclusive, and every value is truncated by integer division by 100.
            // Example: ServerTime 500, StartTime 450 and EndTime 599 give 5 >= 4 and 5 <= 5, so
            // the entry counts as running.
            if (currentServerTime >= aItem.StartTime / 100 && currentServerTime <= aItem.EndTime / 100)
            {
                IsHasRankActivity = true;
                break;
            }
        }

        //调用主界面的精美图标的函数

        if ((AllWndInstance.Instance.MainWndInstance != null) && (AllWndInstance.Instance.MainWndInstance.Comp != null))
        {
            // The main window's icon is refreshed only when the window and its component both
            // exist.
            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshRankActivityItem(IsHasRankActivity);
        }
        // Runs the same window test again, this time building the headers that the next line hands
        // to ActivityManager.
        AnalysisActivityHandle(kActicityRankProperty);
        ActivityManager.Instance.AddRankInServerActivity(listInActivity);
        // All three branches open the same window with argument 1. Only the path entered from the
        // rank button while an activity is running first registers a delegate that switches to the
        // first running tab.
        if (IsShowRankActivity)
        {
            if (IsHasRankActivity)
            {
                if (IsRankButtonEnter)
                {
                    // The lambda reads listInActivity when it runs, not when it is registered, so
                    // it sees whatever the latest check left in the list. With an empty list or no
                    // component it does nothing.
                    AllWndInstance.Instance.ActivityWelfareInstance.SetGoToNeedActivityDele(() => 
                    {
                        UIActivityWelfareComponent _comp = AllWndInstance.Instance.ActivityWelfareInstance.Comp;
                        if ((_comp != null) && (listInActivity.Count > 0))
                        {
                            _comp.switchTab((OperatorActionType)listInActivity[0].ActionType);
                        }
                    });
                    AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, 1);
                }
                else
                {
                    AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, 1);
                }
            }
            else
            {
                AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, 1);
            }
        }
    }


    void AnalysisActivityHandle(List<ActicityRankProperty> kActicityRankPropertyList)
    {
        long currentServerTime = (long)(ViTimerInstance.ServerTime / 100);
        // Cleared here rather than in ResetInfo; the caller has already cleared listInActivity.
        ActicityRankPropertyList.Clear();
        for (int i = 0; i < kActicityRankPropertyList.Count; i++)
        {
            ActicityRankProperty aItem = kActicityRankPropertyList[i];
            if (currentServerTime >= aItem.StartTime / 100 && currentServerTime <= aItem.EndTime / 100)
            {
                ActionHeaderProperty kActionHeaderProperty = new ActionHeaderProperty();
                // The raw type feeds three lookups: ActionType, Name and Index. An unknown type
                // such as 7 maps to ACTION_RANK_TYPE_LEVEL here but gives an empty name and index
                // 0 below.
                kActionHeaderProperty.ActionType = (uint)GetShowType(aItem.ActivityRankType);
                kActionHeaderProperty.StartTime =CovnertDateTimeToString(aItem.StartTime);
                kActionHeaderProperty.EndTime = CovnertDateTimeToString(aItem.EndTime);
                kActionHeaderProperty.Name = GetShowName(aItem.ActivityRankType);
                kActionHeaderProperty.Index = GetShowIndex(aItem.ActivityRankType);
                listInActivity.Add(kActionHeaderProperty);

                ActicityRankProperty kActicityRankProperty = new ActicityRankProperty();
                kActicityRankProperty.ActivityRankType = (int)GetShowType(aItem.ActivityRankType);
                kActicityRankProperty.StartTime = aItem.StartTime;
                kActicityRankProperty.EndTime = aItem.EndTime;
                ActicityRankPropertyList.Add(kActicityRankProperty);
               
            }
        }
    }

    private string CovnertDateTimeToString(long theTime)
    {
        // Treats theTime as hundredths of a second since the Unix epoch and shows it as month.day
        // hour:minute, with no time-zone conversion. Example: 12345 truncates to 123 seconds,
        // which shows as 00:02 of the epoch day.
        DateTime dateStart = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(theTime / 100);
     string str = dateStart.ToString("MM.dd HH:mm");
        return str;
    }


    OperatorActionType GetShowType(int Type)
    {
        // Types outside 1 to 6 fall back to ACTION_RANK_TYPE_LEVEL.
        OperatorActionType tmpRankType = OperatorActionType.ACTION_RANK_TYPE_LEVEL;
        switch (Type)
        {
            case 1:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_LEVEL;
                break;
            case 2:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_TEAM_FIGHTPOWER;
                break;
            case 3:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_CRAFT;
                break;
            case 4:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_WUDAOHUI;
                break;
            case 5:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_ROUND;
                break;
            case 6:
                tmpRankType = OperatorActionType.ACTION_RANK_TYPE_VIP_RECHARGE;
                break;
        }
        return tmpRankType;
    }

    uint GetShowIndex(int Type)
    {
        // Stays 0 for types outside 1 to 6.
        int index=0;
        switch (Type)
        {
            case 1:
                index = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_LEVEL).ShowIndex;
                break;
            case 2:
                index = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_TEAM_FIGHTPOWER).ShowIndex;
                break;
            case 3:
                index = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_CRAFT).ShowIndex;
                break;
            case 4:
                index = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_WUDAOHUI).ShowIndex;
                break;
            case 5:
                index =  GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_ROUND).ShowIndex;
                break;
            case 6:
                index = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_VIP_RECHARGE).ShowIndex;
                break;
        }
        return (uint)index;
    }

    string GetShowName(int Type)
    {
        // Stays empty for types outside 1 to 6.
        string name= string.Empty;
        switch (Type)
        {
            case 1:
                name = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_LEVEL).Name;
                break;
            case 2:
                name = GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_TEAM_FIGHTPOWER).Name;
                break;
            case 3:
                name =  GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_CRAFT).Name;
                break;
            case 4:
                name =  GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_WUDAOHUI).Name;
                break;
            case 5:
                name =  GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_ROUND).Name;
                break;
            case 6:
                name =  GetUIConfig(OperatorActionType.ACTION_RANK_TYPE_VIP_RECHARGE).Name;
                break;
        }
        return name;
    }

    /// <summary>
    /// 得到活动的配置
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public ActivityUIConfigStruct GetUIConfig(OperatorActionType t)
    {
        // Linear scan of the sealed config table. The first row whose ActionType matches wins, and
        // null comes back when no row matches.
        List<ActivityUIConfigStruct> datas = ViSealedDB<ActivityUIConfigStruct>.Datas;
        for (int i = 0, max = datas.Count; i < max; i++)
        {
            if (datas[i].ActionType.Value == (int)t)
            {
                return datas[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 是否有排行活动
    /// </summary>
    public bool HasRankActivity()
    {
        // Reflects the list built by the last AnalysisActivityHandle; before any check the list is
        // empty and this returns false.
        return (ActicityRankPropertyList.Count > 0);
    }

    void ResetInfo()
    {
        listInActivity.Clear();
        IsHasRankActivity = false;
        // Each new list also turns IsStartRequestRankData off.
        IsStartRequestRankData = false;
    }
}
