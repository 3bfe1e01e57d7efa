/*
 * Tracks the client's activity tabs and decides which of them should show a reward tip. Local tabs
 * come from the OperatorActionStruct table in AddLocalActivity. Server tabs come from header lists
 * passed to UpdateServerActivity and the three Add...InServerActivity methods. Every tab object is
 * cached in _dictTabData by type and id, so later updates reuse the same instance. The server
 * update methods mark the merged list dirty, and listTabData rebuilds and sorts it on its next
 * read. Tip checks read the local player's properties and the sealed config tables, and
 * RequestActivityData sends the initial requests and hooks the static tip-change callback to
 * tipMayChange.
 */
using System;
using System.Collections.Generic;

public class ActivityManager
{
    /// <summary>
    /// Mirrors the integer receive states stored on the player. With NULL at -1, the rest take 0, 1
    /// and 2, so GetState can cast a stored value straight into this enum. NULL means there is no
    /// record, or, for plan-count rewards, that the plan was not bought.
    /// </summary>
    public enum GrowthPlanRewardState
    {
        NULL = -1,
        NotQulify,
        Qulified,
        Colleted
    }

    public const int MAX_REWARD_COUNT = 8;
    public const int MAX_ACTIVITY_ITEM_COUNT = 16;
    public delegate void UpdateTipStateDelegate(bool b);
    public UpdateTipStateDelegate OnTipStateChanged;

    /// <summary>
    /// Invoked by the currentGrowthPlanBuyCount setter after each store.
    /// </summary>
    public Action GrowthPlayerCountUpdateCallback;

    /// <summary>
    /// Created on the first read of Instance and returned on every later read.
    /// </summary>
    static private ActivityManager _mInstance = null;
    /// <summary>
    /// Caches every tab under a key made of the action type followed by the id. Each header or
    /// config row therefore maps to one ActivityTabData across repeated updates, and tipMayChange
    /// can find it by the same key.
    /// </summary>
    private Dictionary<string, ActivityTabData> _dictTabData = new Dictionary<string, ActivityTabData>();
    /// <summary>
    /// One IActivity per action type. RemoveDataUpdateCallback stores null here rather than
    /// deleting the key.
    /// </summary>
    private Dictionary<OperatorActionType, IActivity> _dictActivityComp = new Dictionary<OperatorActionType, IActivity>();

    public static ActivityManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ActivityManager();
            }
            return _mInstance;
        }
    }
    /// <summary>
    /// Distinct action types from the last UpdateServerActivity call, in first-seen order. It is
    /// cleared at the start of each call.
    /// </summary>
    private Queue<uint> qActivity = new Queue<uint>();
    /// <summary>
    /// Upper bound on TargetID in the third loop of CheckSevenDaysXiaohongdian.
    /// </summary>
    public int mAchievementMax = 100;
    public List<SevenTargetStruct> mDayItemList = new List<SevenTargetStruct>();
    /// <summary>
    /// -1 means the count has not arrived yet; see currentGrowthPlanBuyCount.
    /// </summary>
    private int _currentGrowthPlanBuyCount = -1;
    /// <summary>
    /// Five source lists, each replaced wholesale by its own update method. listTabData
    /// concatenates them in this order before sorting.
    /// </summary>
    private List<ActivityTabData> _listLocalTabData = new List<ActivityTabData>();
    private List<ActivityTabData> _listServerTabData = new List<ActivityTabData>();
    private List<ActivityTabData> _listServerRankTabData = new List<ActivityTabData>();
    private List<ActivityTabData> _listServerDoubleRewardTabData = new List<ActivityTabData>();
    private List<ActivityTabData> _listServerTimeLimitRechargeTabData = new List<ActivityTabData>();

    private List<ActivityTabData> _listTabData = new List<ActivityTabData>();


    /// <summary>
    /// Starts true, so the first read of listTabData builds the merged list.
    /// </summary>
    private bool isTabDataDirty = true;

    public void AddLocalActivity()
    {
        // Rebuilds from scratch, so a later call drops tabs whose open state turned off, while
        // cached tab objects are reused. This does not mark the merged list dirty: listTabData
        // shows the change only after a server update or MarkTabDataDirty.
        _listLocalTabData.Clear();
		for (int i = 0,imax = ViSealedDB<OperatorActionStruct>.Datas.Count; i < imax; i++)
		{
            OperatorActionStruct action = ViSealedDB<OperatorActionStruct>.Datas[i];
			// Only rows with ShowPostionType 1 become tabs. Rows with a zero ID or zero action
			// type are skipped before the open-state check.
			if (action != null && action.ShowPostionType == 1)
			{
                if (action.ID == 0 || action.ActionType.Value == 0)
                {
                    continue;
                }
				if (ActivityHelper.IsOpenStateByType(action))
				{
                    _listLocalTabData.Add(getTabData(action));
				}
			}
		}
    }
    private ActivityTabData makeTabData(OperatorActionStruct o)
    {
        ActivityTabData tabData = new ActivityTabData();
        tabData.isLocal = true;
        tabData.oas = o;
        tabData.timeStamp = 0;

        ActivityUIConfigStruct uiConfig = GetUIConfig(tabData.type);
        if (uiConfig != null)
        {
            tabData.showIndex = (uint)uiConfig.ShowIndex;
            tabData.iconName = uiConfig.ActivityIcon;
            // Any nonzero TipOnce counts as true.
            tabData.tipOnce = uiConfig.TipOnce == 0 ? false: true;
        }
        else
        {
            // Without a UI config row, the tab's sort position is derived from its ID: ID 7 gives
            // showIndex 107, and tipOnce keeps its default.
            tabData.showIndex = (100 + (uint)o.ID);
            tabData.iconName = o.PictureIcon;
        }

        return tabData;
    }
    private ActivityTabData makeTabData(ActionHeaderProperty a)
    {
        ActivityTabData tabData = new ActivityTabData();
        tabData.isLocal = false;
        tabData.ahp = a;
        tabData.oas = null;
        // Server tabs take their sort position straight from the header's Index and start with no
        // icon and tipOnce false.
        tabData.showIndex = a.Index;
        tabData.iconName = string.Empty;
        tabData.tipOnce = false;

        // Accumulate-type headers take only the icon from their own config table and leave tipOnce
        // false. Other headers use the UI config row for their type, if there is one.
        if (a.AccumulateType > 0)
        {
            AccumulateActivityClientConfigStruct struk = ViSealedDB<AccumulateActivityClientConfigStruct>.Data(a.AccumulateType);
            if (struk != null)
            {
                tabData.iconName = struk.ActivityIcon;
            }
        }
        else
        {
            ActivityUIConfigStruct uiConfig = GetUIConfig(tabData.type);
            if (uiConfig != null)
            {
                tabData.iconName = uiConfig.ActivityIcon;
                tabData.tipOnce = uiConfig.TipOnce == 0 ? false : true;
            }
        }


        return tabData;
    }
    private ActivityTabData getTabData(ActionHeaderProperty a)
    {
        // The key is the enum name, or its number if the value is not a defined member, followed
        // by the id. For example, ACTION_GIVE_MONEY with ID 12 gives "ACTION_GIVE_MONEY12". A
        // cached tab is returned as is, so a later header with the same key does not refresh its
        // ahp or showIndex.
        string key = string.Format("{0}{1}", (OperatorActionType)a.ActionType, a.ID);
        ActivityTabData data = null;
        if (_dictTabData.TryGetValue(key, out data))
        {
            return data;
        }

        _dictTabData[key] = makeTabData(a);
        return _dictTabData[key];
    }
    private ActivityTabData getTabData(OperatorActionStruct o)
    {
        // Uses the same cache as the header overload. A row that is already cached keeps its first
        // ActivityTabData.
        string key = string.Format("{0}{1}", o.ActionType, o.ID);
        ActivityTabData data = null;
        if (_dictTabData.TryGetValue(key, out data))
        {
            return data;
        }

        _dictTabData[key] = makeTabData(o);
        return _dictTabData[key];
    }

    private void tryRequestNextActivityData()
    {
    }

    public void UpdateServerActivity(List<ActionHeaderProperty> listAhp)
    {
        // Marked dirty first, so the merged list is rebuilt even when every header gets skipped.
        isTabDataDirty = true;

        _listServerTabData.Clear();
        qActivity.Clear();
        for (int i = 0, imax = listAhp.Count; i < imax; i++)
        {
            ActionHeaderProperty ahp = listAhp[i];
            //玩家可能没有数据，所以会出现输出是-1的情况
            if (ahp.ID <= 0)
            {
                continue;
            }
            // Double-get headers never enter the general server list, even when they pass the ID
            // check.
            if (ahp.ActionType == (uint)OperatorActionType.ACTION_DOUBLE_GET)
            {
                continue;
            }
            // Contains keeps each type in the queue only once, even when several headers share it.
            if (!qActivity.Contains(ahp.ActionType))
            {
                qActivity.Enqueue(ahp.ActionType);
            }

            _listServerTabData.Add(getTabData(ahp));
        }


        tryRequestNextActivityData();
    }

    /// <summary>
    /// 双倍活动
    /// </summary>
    public void AddDoubleInServerActivity(List<ActionHeaderProperty> listInActivity)
    {
        // Replaces the previous double-reward tabs entirely, so an empty input removes them all
        // from the merged list.
        isTabDataDirty = true;
        _listServerDoubleRewardTabData.Clear();
        for (int i = 0; i < listInActivity.Count; i++)
        {
            ActionHeaderProperty acc = listInActivity[i];
            _listServerDoubleRewardTabData.Add(getTabData(acc));
        }
    }
    public void AddRankInServerActivity(List<ActionHeaderProperty> ranklistInActivity)
    {
        // Replaces the previous rank tabs entirely, in the same way as the double-reward list.
        isTabDataDirty = true;
        _listServerRankTabData.Clear();
        for (int i = 0; i < ranklistInActivity.Count; i++)
        {
            ActionHeaderProperty acc = ranklistInActivity[i];
            _listServerRankTabData.Add(getTabData(acc));
        }
    }
    public void AddTimeLimitRechargeInServerActivity(List<ActionHeaderProperty> tlRechargeInActivity)
    {
        // Replaces the previous time-limit recharge tabs entirely, in the same way as the
        // double-reward list.
        isTabDataDirty = true;
        _listServerTimeLimitRechargeTabData.Clear();
        for (int i = 0; i < tlRechargeInActivity.Count; i++)
        {
            ActionHeaderProperty acc = tlRechargeInActivity[i];
            _listServerTimeLimitRechargeTabData.Add(getTabData(acc));
        }
    }
    /// <summary>
    /// Builds a fresh OperatorActionStruct from a header, fixing ShowPostionType at 1 and
    /// SubActionType at 0. ID is cast from uint to int.
    /// </summary>
    private OperatorActionStruct castTo(ActionHeaderProperty ahp)
    {
        OperatorActionStruct oas = new OperatorActionStruct();
        oas.ActionType = new ViEnum32<OperatorActionType>((int)ahp.ActionType);
        oas.TimeType = ahp.TimeType;
        oas.ID = (int)ahp.ID;
        oas.Name = ahp.Name;
        oas.Note = ahp.Note;
        oas.ShowPostionType = 1;
        ViEnum32<ViSealDataState> state = new ViEnum32<ViSealDataState>(ahp.State);
        oas.State = state;
        oas.StartTime = ahp.StartTime;
        oas.EndTime = ahp.EndTime;
        oas.SubActionType = 0;
        return oas;
    }

    public bool IsOpenStateForSevenDays()
    {
        // True once the player holds any seven-target entry.
        return Player.LocalPlayer.Property.SevenTargetPropertyList.Array.Count > 0;
    }

    /// <summary>
    /// This sets isDirty and isTabDataDirty, so the next read of listTabData rebuilds it.
    /// </summary>
    public void MarkTabDataDirty()
    {
        isDirty = true;
        isTabDataDirty = true;
    }
    public void UpdateData(List<ActivityItemDataBase> list, OperatorActionType type, ulong timeStamp, uint activityID)
    {
        // The lookup goes through listTabData, so it may rebuild the merged list first. A tab
        // missing from every source list is not found, and only the error is logged.
        ActivityTabData tabData = getTabData(type, activityID);
        if (tabData != null)
        {
            tabData.timeStamp = timeStamp;
            tabData.UpdateDataList(list);
        }
        else
        {
            HayDebug.LogError("ActivityTabData is null,please check the OperatorActionType and id");
        }

        tryRequestNextActivityData();
    }
    /// <summary>
    /// RequestActivityData installs this as ActivityItemDataBase.OnTipStateChange. tabKey must
    /// follow the getTabData key format, or nothing happens. Local tabs are rechecked through the
    /// per-type checks and server tabs through their own CheckTip; the result is discarded here.
    /// </summary>
    private void tipMayChange(string tabKey)
    {
        ActivityTabData tabData;
        if (_dictTabData.TryGetValue(tabKey, out tabData))
        {
            if (tabData.isLocal)
            {
                CheckLocalActivityTipState(tabData.type);
            }
            else
            {
                tabData.CheckTip();
            }
        }
    }

    private ActivityTabData getTabData(OperatorActionType type, uint id)
    {
        // Linear scan of the merged list that returns the first tab with a matching id and type,
        // or null.
        for (int i = 0, imax = listTabData.Count; i < imax; i++)
        {
            if (listTabData[i].id == id && listTabData[i].type == type)
            {
                return listTabData[i];
            }
        }
        return null;
    }
    public void AddDataUpdateCallback(OperatorActionType t, IActivity comp)
    {

        // Uses indexer assignment, so a second registration for the same type replaces the first.
        _dictActivityComp[t] = comp;
    }
    public void RemoveDataUpdateCallback(OperatorActionType t)
    {
        // Stores null instead of removing the key, so the type stays in the dictionary with no
        // component.
        _dictActivityComp[t] = null;
    }

    public bool CheckGrowthPlanTipState()
    {
        {
            // Being able to buy the plan counts as a tip on its own.
            if(IsCanBuyGrowthPlan())
            {
                return true;
            }
            List<ServerStartRewardStruct> vct = ViSealedDB<ServerStartRewardStruct>.Datas;
            // Scans from index 1, so the first table row is never checked. The first NULL state
            // stops the scan with false, and the first Qulified returns true. For example, states
            // NotQulify, NULL, Qulified from index 1 give false, because the scan stops at NULL.
            for (int i = 1, imax = vct.Count; i < imax; i++)
            {
                ServerStartRewardStruct REWARD = vct[i];
                GrowthPlanRewardState state = GetState(REWARD);
                switch (state)
                {
                    case GrowthPlanRewardState.NULL:
                        return false;
                    case GrowthPlanRewardState.Qulified:
                        return true;
                    case GrowthPlanRewardState.NotQulify:
                    case GrowthPlanRewardState.Colleted:
                        break;
                }
            }
        }
        return false;
    }
    public bool CheckPopuRewardTipState()
    {
        {
            List<GrowPlanCountStruct> vct = ViSealedDB<GrowPlanCountStruct>.Datas;
            // Same scan as the growth-plan check, but over plan-count rows. Before the plan is
            // bought every row reads NULL, so this returns false.
            for (int i = 1, imax = vct.Count; i < imax; i++)
            {
                GrowPlanCountStruct REWARD = vct[i];
                GrowthPlanRewardState state = GetState(REWARD);
                switch (state)
                {
                    case GrowthPlanRewardState.NULL:
                        return false;
                    case GrowthPlanRewardState.Qulified:
                        return true;
                    case GrowthPlanRewardState.NotQulify:
                    case GrowthPlanRewardState.Colleted:
                        break;
                }
            }
        }
        return false;
    }
    public bool IsCanBuyGrowthPlan()
    {
        // All three conditions must hold: a VIP level at or above the configured requirement,
        // enough YuanBao for the cost, and no growth-plan entries yet. The last is the same test
        // hasBought uses.
        if(Player.LocalPlayer.Property.VIPLevel < ConstValue.ServerStartNeedVip.Value)
        {
            return false;
        }
        if (Player.LocalPlayer.Property.YuanBao < ConstValue.ServerStartBuyCost)
        {
            return false;
        }
        if(Player.LocalPlayer.Property.GrowthPlanPropertyList.Array.Count > 0)
        {
            return false;
        }
        return true;
    }
    public GrowthPlanRewardState GetState(ServerStartRewardStruct ssrs)
    {
        ReceiveDataGrowthPlanProperty plan;
        // No record for this reward id gives NULL; otherwise the stored receive state is cast
        // directly.
        ViStreamUInt32 gid = new ViStreamUInt32((uint)ssrs.ID);
        if (Player.LocalPlayer.Property.GrowthPlanPropertyList.TryGetValue(gid, out plan))
        {
            return (GrowthPlanRewardState)plan.ReceiveState.Value;
        }
        return GrowthPlanRewardState.NULL;
    }
    public GrowthPlanRewardState GetState(GrowPlanCountStruct gpcs)
    {
        ReceiveDataGrowthPlanCountProperty plan;
        ViStreamUInt32 gid = new ViStreamUInt32((uint)gpcs.ID);
        // Before purchase every count reward is NULL. After purchase a server record wins. Without
        // one, a reward counts as Qulified once the total buy count reaches its ID; for example, a
        // count of 50 qualifies IDs up to 50. While the count is unknown, its getter returns 0 and
        // sends a request.
        if (!hasBought())
        {
            return GrowthPlanRewardState.NULL;
        }
        if(Player.LocalPlayer.Property.GrowthPlanCountPropertyList.TryGetValue(gid, out plan))
        {
            return (GrowthPlanRewardState)plan.PlanCountState.Value;
        }
        if(currentGrowthPlanBuyCount >= gpcs.ID)
        {
            return GrowthPlanRewardState.Qulified;
        }
        return GrowthPlanRewardState.NULL;
    }
    private bool hasBought()
    {
        return Player.LocalPlayer.Property.GrowthPlanPropertyList.Array.Count > 0;
    }

    private bool CheckGiveMoneyState()
    {
        // id is the number of entries already taken, and entry id + 1 is the one priced against
        // the player's YuanBao. For example, id 3 with max 10 looks up entry 4. Once id reaches
        // the max, nothing tips.
        int id = Player.LocalPlayer.Property.GodLargessGlodCount.Value;
        int maxId = ActivityHelper.GetApplanetMaxID();

        if (id >= maxId)
        {
            return false;
        }
        int currentId = id + 1;
        currentId = Math.Min(currentId, maxId);
        GodLargessGlod largess = ViSealedDB<GodLargessGlod>.GetData(currentId);

        if (largess.CostGold > Player.LocalPlayer.Property.YuanBao.Value)
        {
            return false;
        }
        return true;
    }

    private bool CheckVipRewardState()
    {
        // && binds tighter than ?:, so this is true when the VIP level is non-negative and the
        // daily VIP reward has not been received.
        return Player.LocalPlayer.Property.VIPLevel.Value >= 0 && Player.LocalPlayer.Property.VipDailyReceived == 0 ? true : false;
    }

    private bool CheckMonthCardRewardState()
    {
        bool monthCardReward = false;
        bool lifeCardReward = false;
        // The month card counts only with at least one whole day left; see GetRemainDay.
        if (GetRemainDay(Player.LocalPlayer.Property.MonthCardEndTime) <= 0)
        {
            monthCardReward = false;
        }
        else
        {
            monthCardReward = TodayCanGetReward(Player.LocalPlayer.Property.LastMonthCardTime);
        }

        // The life card counts only when bought, and then only if it has not been claimed today.
        if (Player.LocalPlayer.Property.LifeTimeCardBought == 0)
        {
            lifeCardReward = false;
        }
        else
        {
            lifeCardReward = TodayCanGetReward(Player.LocalPlayer.Property.LastLifeCardTime);
        }
        return monthCardReward || lifeCardReward;
    }
    /// <summary>
    /// Converts the server value to a local DateTime with the same arithmetic as TodayCanGetReward
    /// and returns the whole days until then. TimeSpan.Days truncates toward zero, so 1 day 23
    /// hours left gives 1 and 23 hours left gives 0. Zero input returns 0.
    /// </summary>
    public int GetRemainDay(ulong ServerTime)
    {
        if (ServerTime < 1)
            return 0;

        DateTime EndTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        EndTime = EndTime.AddSeconds(ServerTime / 100 - 28800);
        DateTime NowTime = ViTimerInstance.ServerDateTime();

        return (EndTime.Subtract(NowTime)).Days;
    }
    /// <summary>
    /// A zero time means the reward was never claimed, so it is available. Otherwise it is
    /// available unless the converted time falls on the same calendar date as the server's current
    /// time.
    /// </summary>
    private bool TodayCanGetReward(ulong ServerTime)
    {
        if (ServerTime < 1)
            return true;

        DateTime EndTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        EndTime = EndTime.AddSeconds(ServerTime / 100 - 28800);
        DateTime NowTime = ViTimerInstance.ServerDateTime();

        if (EndTime.Day == NowTime.Day && EndTime.Month == NowTime.Month && EndTime.Year == NowTime.Year)
        {
            return false;
        }
        return true;
    }
    private bool CheckApplanetCloseState()
    {
        // Without a local player or its property the giveaway counts as closed. Otherwise it is
        // closed once the taken count reaches the max ID.
        if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null)
        {
            int id = Player.LocalPlayer.Property.GodLargessGlodCount.Value;
            int maxId = ActivityHelper.GetApplanetMaxID();
            return maxId <= id;
        }
        return true;
    }
    /// <summary>
    /// Stops at the first tab whose tip is on. Reading listTabData may rebuild the merged list.
    /// </summary>
    public bool CheckAllTipState()
    {
        for (int i = 0, imax = listTabData.Count; i < imax; i++)
        {
            if (CheckTipState(listTabData[i]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Checks in priority order: an unread tab always tips, then accumulate-type headers use the
    /// reward-node scan, local tabs use the per-type checks, and any other tab uses its own
    /// CheckTip.
    /// </summary>
    public bool CheckTipState(ActivityTabData d)
    {
        if (!AllWndInstance.Instance.ActivityWelfareInstance.IsReadedActivity(d))
        {
            return true;
        }

        if (d.ahp.AccumulateType > 0)
        {
            return CheckAccumulateActivityTip(d.ahp.ID);
        }


        if (d.isLocal)
        {
            return CheckLocalActivityTipState(d.type);
        }
        
        return d.CheckTip();
    }  

    //检查同一系列的累计的奖励是否已经达成
    public bool CheckAccumulateActivityTip(uint actionId)
    {
        // Reward ids for one action are actionId * 100 + index, so action 12 checks 1200, 1201 and
        // onward up to the node count. A present entry with value 0 turns the tip on, and missing
        // entries are skipped.
        for(uint i = 0; i < ReceiveDataAccumulateRewardNodeList.Count; i++)
        {
            ViStreamUInt32 rewardId = new ViStreamUInt32(actionId * 100 + i);
            ReceiveDataUInt8Property state = null;
            Player.LocalPlayer.Property.AccumulateRewardList.TryGetValue(rewardId, out state);
            if(state != null && state.Value == 0)
            {
                return true;
            }
        }
        return false;
    }
    public bool CheckLocalActivityTipState(OperatorActionType t)
    {
        // Month card and VIP month card share one check; any type not listed never tips.
        switch (t)
        {
            case OperatorActionType.ACTION_LEVEL_REWARD:
                return CheckLevelRewardTip();
            case OperatorActionType.ACTION_SERVER_REWARD:
                return CheckGrowthPlanTipState() || CheckPopuRewardTipState();
            case OperatorActionType.ACTION_GIVE_MONEY:
                return CheckGiveMoneyState();
            case OperatorActionType.ACTION_VIP_REWARD:
                return CheckVipRewardState();
            case OperatorActionType.ACTION_MONTH_CARD:
            case OperatorActionType.ACTION_VIP_MONTH_CARD:
                return CheckMonthCardRewardState();
            case OperatorActionType.ACTION_WX_SHARE:
                return CheckWXShareState();
            default:
                return false;
        }
    }

    public bool CheckTip(ActivityTabData tabData)
    {
        // If the tab's data is not loaded, this sends a config request for the type and reports no
        // tip. The loaded data only counts on a later call.
        if (!tabData.isDataInited)
        {
            PlayerCellInvoker.PlayerRequestActionConfig(Player.LocalPlayer, (uint)tabData.type, 0, 0);
            return false;
        }

        return tabData.CheckTip();
    }

    public bool haveEnoughItem(ExchangeNodeProperty enp)
    {
        // Both required items must be held in at least the needed amounts.
        return isItemEnough(enp.NeedItem1) && isItemEnough(enp.NeedItem2);
    }
    public bool haveEnoughTimes(ExchangeNodeProperty enp)
    {
        // Exchanges remain while the used count is below the node's Times. With no record, the
        // used count is 0.
        return GetCurrentExchangeTime(enp) < enp.Times;
    }
    public int GetCurrentExchangeTime(ExchangeNodeProperty enp)
    {
        ViStreamUInt32 id = new ViStreamUInt32(enp.ID);
        ReceiveDataInt32Property exchanged;
        if (Player.LocalPlayer.Property.PlayerExchangeItemList.TryGetValue(id, out exchanged))
        {
            return (int)exchanged.Value;
        }

        return 0;
    }
    public bool isItemEnough(RewardItems item)
    {
        // Compares the needed count with the held count for that item id and type; equal counts
        // are enough.
        return item.ItemCount <=
        LocalPlayerControler.Instance.GetItemCount(item.ItemID, (GameItemType)item.ItemType);
    }

    /// <summary>
    /// The third loop repeats the first one, limited to TargetID up to mAchievementMax. It also
    /// skips entries whose Value is null.
    /// </summary>
    public bool CheckSevenDaysXiaohongdian()
    {
        // Completed but unreceived seven-day targets tip first, then any half-price day whose buy
        // state is 0.
        foreach (var supItem in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
        {
            if (supItem.Value != null && supItem.Value.Property.IsTargetCompleted == 1
                && supItem.Value.Property.IsTargetReceived == 0)
                return true;
        }

        foreach (var currentDay in Player.LocalPlayer.Property.HalfRewardPropertyList.Array)
        {
            if (currentDay.Value != null && currentDay.Value.Property.HalfBuyState == 0)
                return true;
        }

        foreach (var supItem in Player.LocalPlayer.Property.SevenTargetPropertyList.Array)
        {
            if (supItem.Value != null && supItem.Value.Property.TargetID.Value <= ActivityManager.Instance.mAchievementMax)
            {
                var p = supItem.Value.Property;
                if (supItem.Value.Property.IsTargetCompleted > 0 && supItem.Value.Property.IsTargetReceived == 0)
                    return true;
            }
        }

        return false;
    }


    private bool CheckLevelRewardTip()
    {
        // Starts at index 1, skipping the first table row. A level reward tips when its stored
        // receive state is 1, and rewards with no record are ignored.
        for (int i = 1; i < ViSealedDB<LevelRewardStruct>.Datas.Count; i++)
        {
            LevelRewardStruct struk = ViSealedDB<LevelRewardStruct>.Datas[i];
            ViStreamUInt32 Id = new ViStreamUInt32((uint)struk.ID);
            ReceiveDataLevelRewardProperty lv;
            if (Player.LocalPlayer.Property.LevelRewardPropertyList.TryGetValue(Id, out lv))
            {
                if (lv.ReceiveState.Value == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public long GetRemainTimeForSevenDaysActivity()
    {
        // Both times are divided by 100 and used as seconds, and the config EndTime is read as
        // minutes after first login. For example, a first login at 5000 with EndTime 30 closes at
        // 6800, so at 6000 this returns 800; past 6800 it clamps to 0.
        long createSeconds = (long)Player.LocalPlayer.Property.FirstLoginTime / 100;

        long nowSeconds = (long)(ViTimerInstance.ServerTime / 100);
        OperatorActionStruct v = ActivityHelper.GetOperatorActionStruct(OperatorActionType.ACTION_SEVEN_TARGET);
        if (v == null)
        {
            // No seven-target config row means no time is left.
            return 0;
        }
        long clientClose = createSeconds + System.Convert.ToInt32(v.EndTime) * 60;

        int remainSeconds = (int)(clientClose - nowSeconds);
        remainSeconds = Math.Max(remainSeconds, 0);
        return remainSeconds;
    }
    public int GetTotalDaysForSevenDays()
    {
        // Largest DayIndex in the table, or 0 when the table is empty; the rows need not be
        // ordered.
        List<SevenTargetStruct> list = ViSealedDB<SevenTargetStruct>.Datas;
        int count = list.Count;
        int days = 0;
        SevenTargetStruct target;
        for (int i = 0; i < count; i++)
        {
            target = list[i];
            if (target.DayIndex > days)
            {
                days = target.DayIndex;
            }
        }
        return days;
    }

    public void Clear()
    {
        // Drops the static tip callback until RequestActivityData installs it again. Each merged
        // tab's data is cleared, but the source lists and the key cache stay.
        ActivityItemDataBase.OnTipStateChange = null;
        for (int i = 0; i < _listTabData.Count; i++)
        {
            _listTabData[i].ClearData();
        }
    }

    public bool CheckApplanetOpenState()
    {
        if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null && Player.LocalPlayer.Property.BlackShopItemPropertyList != null)
        {
            // Open when the player has any black-shop item entry. A missing player, property or
            // list counts as closed.
            return Player.LocalPlayer.Property.BlackShopItemPropertyList.Array.Count > 0;
        }
        return false;
    }


    public int currentGrowthPlanBuyCount
    {
        get { 
            // -1 means unknown. Each read in that state sends another count request and returns 0,
            // until the setter stores the reply.
            if(_currentGrowthPlanBuyCount == -1)
            {
                PlayerCellInvoker.PlayerRequestTotalGrowthPlanCount(Player.LocalPlayer);
                return 0;
            }
            return _currentGrowthPlanBuyCount;
        }
        set { 
            // Setting always fires GrowthPlayerCountUpdateCallback, even when the value is
            // unchanged.
            _currentGrowthPlanBuyCount = value;
            if (GrowthPlayerCountUpdateCallback != null)
            {
                GrowthPlayerCountUpdateCallback();
            }
        }
    }

    public void RequestActivityData()
    {
        // Sends the header request, hooks the static tip callback and requests the growth-plan buy
        // count.
        PlayerCellInvoker.PlayerRequestActionHeader(Player.LocalPlayer);
        ActivityItemDataBase.OnTipStateChange = tipMayChange;
        PlayerCellInvoker.PlayerRequestTotalGrowthPlanCount(Player.LocalPlayer);
    }
    
    public string debugInfo { get; set; }
    public ActivityUIConfigStruct GetUIConfig(OperatorActionType t)
    {
        // Linear search that returns the first row whose ActionType matches, or null.
        List<ActivityUIConfigStruct> vct = ViSealedDB<ActivityUIConfigStruct>.Datas;
        for (int i = 0, imax = vct.Count; i < imax; i++)
        {
            if (vct[i].ActionType.Value == (int)t)
            {
                return vct[i];
            }
        }
        return null;
    }
    public List<ActivityTabData> listTabData
    {
        get 
        {
            // Rebuilds only when a source changed, concatenating the five source lists and sorting
            // by showIndex ascending. List.Sort is unstable, so tabs with equal showIndex may come
            // out in any order. The returned list is the shared instance and is refilled on each
            // rebuild.
            if (isTabDataDirty)
            {
                _listTabData.Clear();
                _listTabData.AddRange(_listLocalTabData);
                _listTabData.AddRange(_listServerTabData);
                _listTabData.AddRange(_listServerRankTabData);
                _listTabData.AddRange(_listServerDoubleRewardTabData);
                _listTabData.AddRange(_listServerTimeLimitRechargeTabData);
                _listTabData.Sort(sortByShowIndex);
                isTabDataDirty = false;
            }
            return _listTabData;
        }

    }
    private int sortByShowIndex(ActivityTabData atd1, ActivityTabData atd2)
    {
        return atd1.showIndex.CompareTo(atd2.showIndex);
    }

    public bool isWeeklyRewardVIPTiped { get; set; }

	public int GetEquipCountByRank(int rank)
    {
        int count = 0;
        // Counts equipment whose template's EquipRankValue equals rank exactly. Entries with a
        // null Property are skipped.
        foreach (var itemD in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty item = itemD.Value.Property;
            if (item != null)
            {
                EquipStruct data = ViSealedDB<EquipStruct>.Data(item.TemplateID.Value);
                if (data.EquipRankValue == rank)
                    count++;
            }

        }
        return count;
    }

    /// <summary>
    /// Starts at index 1. The first unlocked share entry that has no record, or whose
    /// AlreadyReceived is 0, turns the tip on; locked entries are skipped.
    /// </summary>
    private bool CheckWXShareState()
    {
        //没数据：没开启且没分享
        for (int i = 1; i < ViSealedDB<WeChatShareStruct>.Datas.Count; i++)
        {
            WeChatShareStruct struk = ViSealedDB<WeChatShareStruct>.Datas[i];
            if(isUnlock(struk))
            {
                ViStreamUInt32 Id = new ViStreamUInt32((uint)struk.ID);
                ReceiveDataWeChatShareProperty prop = null;
                Player.LocalPlayer.Property.WeChatSharePropertyList.TryGetValue(Id, out prop);
                if (prop != null && prop.AlreadyReceived.Value > 0)
                {
                    continue;
                }
                return true;
            }         
        }
        return false;
    }

    public bool isUnlock(WeChatShareStruct configStruct)
    {
        // Unlock rule per condition type; an unrecognized type counts as unlocked.
        ShareConditionType shareType = (ShareConditionType)configStruct.ConditionType.Value;
        if (shareType == ShareConditionType.CONDITION_TYPE_DAILY_LOGIN)
        {
            return true;
        }
        else if (shareType == ShareConditionType.CONDITION_TYPE_TEAM_LEVEL)
        {
            return Player.LocalPlayer.Property.Level.Value >= configStruct.ConditionValue;
        }
        else if (shareType == ShareConditionType.CONDITION_TYPE_EQUIP_FIVE)
        {
            // EQUIP_FIVE counts rank 4 equipment and EQUIP_SIX counts rank 5, comparing how many
            // such pieces are held.
            return Instance.GetEquipCountByRank(4) >= configStruct.ConditionValue;
        }
        else if (shareType == ShareConditionType.CONDITION_TYPE_EQUIP_SIX)
        {
            return Instance.GetEquipCountByRank(5) >= configStruct.ConditionValue;
        }
        else if (shareType == ShareConditionType.CONDITION_TYPE_ARENA_RANK)
        {
            // 0 means no arena rank yet and never unlocks. Smaller ranks are better: a best rank
            // of 3 against ConditionValue 10 unlocks, and a rank of 15 does not.
            int rank = Player.LocalPlayer.Property.ArenaBestRank.Value;
            if (rank == 0)
            {
                return false;
            }

            return rank <= configStruct.ConditionValue;
        }
        else if (shareType == ShareConditionType.CONDITION_TYPE_CHAPTER_PASS)
        {
            // Unlocks once the stage given by ConditionValue has any stars.
            int stageForBattle = LocalPlayerControler.Instance.GetStars((uint)configStruct.ConditionValue, false);
            return stageForBattle > 0;
        }
        return true;
    }

	/// <summary>
	/// Set by MarkTabDataDirty together with isTabDataDirty.
	/// </summary>
	bool isDirty = true;

}
