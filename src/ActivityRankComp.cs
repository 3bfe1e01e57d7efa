/*
 * Runs a ranking activity panel with two tabs, ranking details and ranking rewards, switched by
 * the details toggle. Each switch looks up the end time for the current mType, shows that tab's
 * container and restarts a one-second countdown in SecondCall. The details tab also sends a
 * top-list request, while the rewards tab filters reward rows from the sealed table into its own
 * drag panel. The public UpdateActivity… methods take a rank value and a list, fill the player's
 * own labels from the first entry, drop that entry and hand the rest to the details drag panel.
 * mEndTime is the state shared between the tab switches and the countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 排行榜 界面操作
/// </summary>
public class ActivityRankComp : ActivityScriptManager
{
    public UIDragPanelOptimise dragPanelRankDetails;
    public UIDragPanelOptimise dragPanelRankReward;
    public UILabel myRankDesLabel;
    public UILabel myRankValueLabel;

    public UILabel myRankTypeDesLable;
    public UILabel myRankTypeDesValueLable;

    //排行详情结束时间
    public UILabel myRankDetailsEndTime;
    public UILabel myRankRewardEndTime;

    public UIToggle toggleRankDetails;
    public UIToggle toggleRankReward;

    public UIWidget container_RankReward;
    public UIWidget container_RankDetails;

    //结束时间
    int mEndTime;

    /// <summary>
    /// Reward rows for the current mType; cleared and refilled on every switch to the rewards tab,
    /// then handed to dragPanelRankReward.
    /// </summary>
    List<RankRewardStruct> RankRewardList = new List<RankRewardStruct>();


    public override void AddReference() { }

    /// <summary>
    /// 请求活动数据
    /// </summary>
    private void RequestRankActivityData(int Type)
    {
        // mType goes through getRankType and is narrowed to a byte for the request; activity types
        // with no case there fall back to the level list.
        PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, (byte)getRankType((uint)Type));
    }

    /// <summary>
    /// Only the details toggle is wired: its onChange fires on both checking and unchecking, so
    /// onToggleChange covers both tabs. EventDelegate.Set replaces the handler list instead of
    /// adding to it, so repeated calls do not stack handlers.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        //toggleRankDetails 代表的是 排行榜详情 toggleRankReward 代表排行榜奖励
        EventDelegate.Set(toggleRankDetails.onChange, onToggleChange);
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        EventDelegate.Remove(toggleRankDetails.onChange, onToggleChange);
    }
    
    /// <summary>
    /// 处理 Toggle 状态改变
    /// </summary>
    private void onToggleChange()
    {
        // The reward toggle is never read; any state with details off shows the reward tab.
        if(toggleRankDetails.value)
            switchToRankDetails();
        else
            switchToRankReward();
    }

    /// <summary>
    /// 切换到 排行榜详情
    /// </summary>
    private void switchToRankDetails()
    {
        // Takes the EndTime of the first property whose ActivityRankType equals mType, divided by
        // 100 to match SecondCall's ServerTime / 100. If nothing matches, or the list is empty,
        // mEndTime keeps its previous value.
        if (RankActivityManger.Instance.ActicityRankPropertyList.Count > 0)
        {
            for (int i = 0; i < RankActivityManger.Instance.ActicityRankPropertyList.Count; i++)
            {
                if (RankActivityManger.Instance.ActicityRankPropertyList[i].ActivityRankType == mType)
                {
                    mEndTime = (int)RankActivityManger.Instance.ActicityRankPropertyList[i].EndTime / 100;
                    break;
                }
            }
        }
        NGUITools.SetActive(container_RankDetails.gameObject,true);
        NGUITools.SetActive(container_RankReward.gameObject, false);
        // Only the details tab sends a request; its list is filled later, when one of the
        // UpdateActivity… methods is called.
        RequestRankActivityData(mType);

        // Cancelling first keeps a single repeating countdown when tabs are switched back and
        // forth. InvokeRepeating with zero delay runs SecondCall at once, then every second.
        CancelInvoke("SecondCall");
        InvokeRepeating("SecondCall", 0, 1f); 
    }

    /// <summary>
    /// 切换到 排行奖励
    /// </summary>
    private void switchToRankReward()
    {
        // Same end-time lookup as the details tab, so the countdown is right whichever tab is
        // opened first.
        if (RankActivityManger.Instance.ActicityRankPropertyList.Count > 0)
        {
            for (int i = 0; i < RankActivityManger.Instance.ActicityRankPropertyList.Count; i++)
            {
                if (RankActivityManger.Instance.ActicityRankPropertyList[i].ActivityRankType == mType)
                {
                    mEndTime = (int)RankActivityManger.Instance.ActicityRankPropertyList[i].EndTime / 100;
                    break;
                }
            }
        }
        NGUITools.SetActive(container_RankDetails.gameObject, false);
        NGUITools.SetActive(container_RankReward.gameObject, true);
        // Starts at 0, so an mType outside 32–36 matches only reward rows whose RewardType is 0.
        int RankRewardType =0;
        RankRewardList.Clear();
        GetTypeOfRankType(mType, ref  RankRewardType);
        // Scans every RankRewardStruct row and keeps those of the mapped type, in table order.
        // Example: mType 33 maps to 19, so only rows with RewardType 19 are listed.
        foreach(var tempData in ViSealedDB<RankRewardStruct>.Datas)
        {
            if((int)tempData.RewardType == RankRewardType)
            {
                RankRewardList.Add(tempData);
            }
        }
       
        dragPanelRankReward.Begin(RankRewardList, _OnRefreshRewardItemCallback, 3, 0.ToString());
        CancelInvoke("SecondCall");
        InvokeRepeating("SecondCall", 0, 1f);
    }

    /// <summary>
    /// Each handled mType maps to mType − 14: 32→18, 33→19, and so on up to 36→22. Any other value
    /// leaves RankRewardType as the caller set it.
    /// </summary>
    private void GetTypeOfRankType(int mType, ref int RankRewardType)
    {
        switch (mType)
        {
            case 32:
                RankRewardType = 18; //等级排行
                break;
            case 33:
                RankRewardType = 19; //战力排行
                break;
            case 34:
                RankRewardType = 20; //聚灵界排行
                break;
            case 35:
                RankRewardType = 21; //斗魂场排行
                break;
            case 36:
                RankRewardType = 22; //胜场排行
                break;
        }
    }
    /// <summary>
    /// Builds one reward row: the reward icons come from RewardItem, and two label texts come from
    /// Note split at '|'. Note must hold at least one '|'; for example "a|b" gives SetData("a",
    /// "b"), and any third part is ignored.
    /// </summary>
    private void _OnRefreshRewardItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        var data = (RankRewardStruct)dataElement;
        ActivityRankRewardItemComponent rankRewardItemComp = go.GetComponent<ActivityRankRewardItemComponent>();

        if (rankRewardItemComp != null)
        {
           rankRewardItemComp.CreateReward(data.RewardItem);
        }
        string[] tempStrs = data.Note.Split(char.Parse("|"));
        rankRewardItemComp.SetData(tempStrs[0], tempStrs[1]);
        
    }

    /// <summary>
    /// 从活动类型获得排行榜类型
    /// </summary>
    private int getRankType(uint activityType)
    {
        // Level ranking is the default, returned for any activity type not listed below.
        int type = (int)RankActivityType.LVE_RANK;

        switch (activityType)
        {
            case (uint)OperatorActionType.ACTION_RANK_TYPE_LEVEL:
                type = (int)RankActivityType.LVE_RANK;
                break;
            case (uint)OperatorActionType.ACTION_RANK_TYPE_TEAM_FIGHTPOWER:
                type = (int)RankActivityType.POWER_RANK;
                break;
            case (uint)OperatorActionType.ACTION_RANK_TYPE_CRAFT:
                type = (int)RankActivityType.CRAFT_RANK;
                break;
            case (uint)OperatorActionType.ACTION_RANK_TYPE_ROUND:
                type = (int)RankActivityType.ROUNDFIGHT_RANK;
                break;
            case (uint)OperatorActionType.ACTION_RANK_TYPE_WUDAOHUI:
                type = (int)RankActivityType.WUDAOFIGHT_RANK;
                break;
        }
        return type;
    }

    /// <summary>
    /// 显示人物等级排行信息
    /// </summary>
    private void ShowMyLevelRankInfo(int iRankValue, List<LevelRankProperty> kList)
    {
        // A positive iRankValue counts as ranked: the rank is shown and the player's level is read
        // from kList[0]. Otherwise text 1516 is filled with LevelRankMaxCount and the value shows
        // 0.
        if (iRankValue > 0)
        {
            myRankValueLabel.text = iRankValue.ToString();
            myRankTypeDesValueLable.text = kList[0].PlayerLevel.ToString();
        }
        else
        {
            myRankValueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.LevelRankMaxCount.Value);
            myRankTypeDesValueLable.text = "0";
        }

        // The heading labels are set whatever the rank. Text 692 is used by every rank type; only
        // the second heading differs.
        myRankDesLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(692).Name);
        myRankTypeDesLable.text = string.Format(ViSealedDB<UITextStruct>.Data(694).Name);
    }

    /// <summary>
    /// 显示人总战力排行信息
    /// </summary>
    private void ShowMyTotalFightRankInfo(int iRankValue, List<TotalFightRankProperty> kList)
    {
        // Same pattern as the level view, using TotalFightPower and TotalFightRankMaxCount.
        if (iRankValue > 0)
        {
            myRankValueLabel.text = iRankValue.ToString();
            myRankTypeDesValueLable.text = kList[0].TotalFightPower.ToString();
        }
        else
        {
            myRankValueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.TotalFightRankMaxCount.Value);
            myRankTypeDesValueLable.text = "0";
        }

        myRankDesLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(692).Name);
        myRankTypeDesLable.text = string.Format(ViSealedDB<UITextStruct>.Data(693).Name);
    }

    /// <summary>
    /// 显示人灵魂排行信息
    /// </summary>
    private void ShowMyCraftRankInfo(int iRankValue, List<CraftRankProperty> kList)
    {
        // Here both branches pass the stage through format text 696, so the unranked case shows 0
        // in the same wording.
        if (iRankValue > 0)
        {
            myRankValueLabel.text = iRankValue.ToString();
            myRankTypeDesValueLable.text = string.Format(ViSealedDB<UITextStruct>.Data(696).Name, kList[0].MaxCraftStage.ToString());
        }
        else
        {
            myRankValueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.CraftRankMaxCount.Value);
            myRankTypeDesValueLable.text = string.Format(ViSealedDB<UITextStruct>.Data(696).Name, "0");
        }

        myRankDesLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(692).Name);
        myRankTypeDesLable.text = string.Format(ViSealedDB<UITextStruct>.Data(695).Name);
    }


    /// <summary>
    /// 显示玩家擂台排行信息
    /// </summary>
    private void ShowMyWudaoRankInfo(int iRankValue, List<WudaoFightRankProperty> kList)
    {
        // Same pattern, using FightWinCount and WudaoRankMaxCount.
        if (iRankValue > 0)
        {
            myRankValueLabel.text = iRankValue.ToString();
            myRankTypeDesValueLable.text = kList[0].FightWinCount.ToString();
        }
        else
        {
            myRankValueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.WudaoRankMaxCount.Value);
            myRankTypeDesValueLable.text = "0";
        }

        myRankDesLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(692).Name);
        myRankTypeDesLable.text = string.Format(ViSealedDB<UITextStruct>.Data(697).Name);
    }

	/// <summary>
	/// 显示玩家斗魂场排行信息
	/// </summary>
	private void ShowMyRoundRankInfo(int iRankValue, List<RoundFightRankProperty> kList)
	{
		// Same pattern, using PlayerRoundScore and RoundFightMaxCount.
		if (iRankValue > 0)
		{
			myRankValueLabel.text = iRankValue.ToString();
			myRankTypeDesValueLable.text = kList[0].PlayerRoundScore.ToString();
		}
		else
		{
			myRankValueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1516).Name, ConstValue.RoundFightMaxCount.Value );
			myRankTypeDesValueLable.text = "0";
		}

		myRankDesLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(692).Name);
		myRankTypeDesLable.text = string.Format(ViSealedDB<UITextStruct>.Data(698).Name);
	}
	/// <summary>
    /// 倒计时计时器
    /// </summary>
    public void SecondCall()
    {
        // Server time is divided by 100, as the stored end time was, so the two compare on one
        // scale; their difference is passed on as seconds.
        int iCurTime = (int)ViTimerInstance.ServerTime / 100;
        // Once the end is reached, the timer stops itself and both labels show the ended text; a
        // later tab switch starts it again.
        if (mEndTime <= iCurTime)
        {
            CancelInvoke("SecondCall");

            myRankDetailsEndTime.text = string.Format(ViSealedDB<UITextStruct>.Data(429).Name);
            myRankRewardEndTime.text = string.Format(ViSealedDB<UITextStruct>.Data(429).Name);
        }
        else
        {
            // Both tab labels get the same text, so whichever tab is shown is already up to date.
            myRankDetailsEndTime.text = GetDateTimeBySec(mEndTime - iCurTime);
            myRankRewardEndTime.text = GetDateTimeBySec(mEndTime - iCurTime);
        }
    }

   /// <summary>
   /// 时间倒计时
   /// </summary>
   /// <param name="secs">倒计时剩余时间</param>
   /// <returns></returns>
    private string GetDateTimeBySec(int secs)
    {
        // Text 430 comes first, then an NGUI color tag, then days, hours and minutes; seconds are
        // dropped. Example: 90061 gives 1 day (86400), leaving 3661, so 1 hour; 90061 % 3600 = 61,
        // so 1 minute.
        string result = string.Empty;
        string TimeColor = "[00ff00]";
        result = string.Format("{0}{1}", ActivityHelper.GetStrFromUITextStruct(430), TimeColor);
        int days = secs / (3600 * 24);
        int remainder = secs % (3600 * 24);
        int hours = remainder / 3600;
        // Minutes come from secs % 3600 directly, which equals the remainder left after whole days
        // and hours.
        remainder = secs % 3600;
        int miniutes = remainder / 60;
        result += string.Format(ViSealedDB<UITextStruct>.Data(428).Name, days);
        result += string.Format(ViSealedDB<UITextStruct>.Data(425).Name, hours);
        result += string.Format(ViSealedDB<UITextStruct>.Data(426).Name, miniutes);
        return result;
    }

    /// <summary>
    /// 更新玩家人物信息
    /// </summary>
    public void UpdateActivityLevelRankInfo(int iRankValue, List<LevelRankProperty> kList)
    {
        // Order matters: the player's labels read kList[0] before it is removed, and only the rest
        // goes to the panel. kList must hold at least one entry and is changed in place, so the
        // caller's list loses its first element.
        ShowMyLevelRankInfo(iRankValue, kList);
        kList.RemoveAt(0);
        // Stopping all coroutines on this component first drops any panel init still pending from
        // an earlier list.
        this.StopAllCoroutines();
        // StartCoroutine runs the init up to its first yield at once, so the panel is filled
        // during this call.
        this.StartCoroutine(InitLevelRankDragPanel(kList));
    }

    /// <summary>
    /// 更新玩家人物信息
    /// </summary>
    public void UpdateActivityTotalFightRankInfo(int iRankValue, List<TotalFightRankProperty> kList)
    {
        // Same order as the level update: own labels, then remove the first entry, then fill the
        // panel.
        ShowMyTotalFightRankInfo(iRankValue, kList);
        kList.RemoveAt(0);
        this.StopAllCoroutines();
        this.StartCoroutine(InitTotalFightRankDragPanel(kList));
    }

    /// <summary>
    /// 更新玩家人物信息
    /// </summary>
    public void UpdateActivityCraftRankInfo(int iRankValue, List<CraftRankProperty> kList)
    {
        // Same order as the level update, for craft ranking.
        ShowMyCraftRankInfo(iRankValue, kList);
        kList.RemoveAt(0);
        this.StopAllCoroutines();
        this.StartCoroutine(InitCraftRankDragPanel(kList));
    }

    /// <summary>
    /// 更新玩家斗魂场人物信息
    /// </summary>
    public void UpdateActivityRoundFightRankList(int iRankValue, List<RoundFightRankProperty> kList)
    {
        // Same order as the level update, for round-fight ranking.
        ShowMyRoundRankInfo(iRankValue, kList);
        kList.RemoveAt(0);
        this.StopAllCoroutines();
        this.StartCoroutine(InitRoundFightRankDragPanel(kList));
    }

	/// <summary>
	/// 更新玩家无道人物信息
	/// </summary>
	public void UpdateActivityWudaoFightRankList(int iRankValue, List<WudaoFightRankProperty> kList)
	{
		// Same order as the level update, for wudao ranking.
		ShowMyWudaoRankInfo(iRankValue, kList);
		kList.RemoveAt(0);
		this.StopAllCoroutines();
		this.StartCoroutine(InitWudaoFightRankDragPanel(kList));
	}

    /// <summary>
    /// 初始化 等级排行板
    /// </summary>
    private IEnumerator InitLevelRankDragPanel(List<LevelRankProperty> list)
    {
        // The last argument is the rank type as text, derived from mType through getRankType.
        dragPanelRankDetails.Begin( list, _RefreshLevelRankItemCallback, 3, getRankType((uint)mType).ToString());
        yield return null; 
    }

	/// <summary>
    /// 初始化 战力排行板
    /// </summary>
    private IEnumerator InitTotalFightRankDragPanel(List<TotalFightRankProperty> list)
    {
        dragPanelRankDetails.Begin( list, _RefreshTotalFightRankItemCallback, 3, getRankType((uint)mType).ToString());
        yield return null; 
    }

    /// <summary>
    /// 初始化 聚灵界排行板
    /// </summary>
    private IEnumerator InitCraftRankDragPanel(List<CraftRankProperty> list)
    {
        dragPanelRankDetails.Begin( list, _RefreshCraftRankItemCallback, 3, getRankType((uint)mType).ToString());
        yield return null;
    }

    /// <summary>
    /// 初始化 斗魂场排行板
    /// </summary>
    private IEnumerator InitRoundFightRankDragPanel(List<RoundFightRankProperty> list)
    {
        dragPanelRankDetails.Begin( list, _RefreshRoundFightRankItemCallback, 3, getRankType((uint)mType).ToString());
        yield return null;
    }

	/// <summary>
	/// 初始化 胜场排行板
	/// </summary>
	private IEnumerator InitWudaoFightRankDragPanel(List<WudaoFightRankProperty> list)
	{
		dragPanelRankDetails.Begin( list, _RefreshWudaoFightRankItemCallback, 3, getRankType((uint)mType).ToString());
		yield return null;
	}

	/// <summary>
    /// 排行榜更新 人物等级
    /// </summary>
    private void _RefreshLevelRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // The item component is added, and init is run, only on a row that lacks it, so later
        // refreshes of the same row skip init. The shown rank is index + 1, and a dataElement of
        // another type reaches SetData as null through the as cast.
        var entry = go.GetComponent<ActivityRankItemComponent>();
        if (entry == null) 
        {
            entry = go.AddComponent<ActivityRankItemComponent>();
			entry.init();
		}

        entry.SetData(index + 1, dataElement as LevelRankProperty);
    }

	/// <summary>
	/// 排行榜更新 人总战力
	/// </summary>
	private void _RefreshTotalFightRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		// Same as the level callback, for TotalFightRankProperty rows.
		var entry = go.GetComponent<ActivityRankItemComponent>();
		if (entry == null) 
		{
			entry = go.AddComponent<ActivityRankItemComponent>();
			entry.init();
		}

		entry.SetData(index + 1, dataElement as TotalFightRankProperty);
	}

    /// <summary>
    /// 排行榜更新 聚灵界排行板
    /// </summary>
    private void _RefreshCraftRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Same as the level callback, for CraftRankProperty rows.
        var entry = go.GetComponent<ActivityRankItemComponent>();
        if (entry == null) 
        {
            entry = go.AddComponent<ActivityRankItemComponent>();
			entry.init();
        }

        entry.SetData(index + 1, dataElement as CraftRankProperty);
    }

    /// <summary>
    /// 排行榜更新 斗魂场排行板
    /// </summary>
    private void _RefreshRoundFightRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Same as the level callback, for RoundFightRankProperty rows.
        var entry = go.GetComponent<ActivityRankItemComponent>();
        if (entry == null) 
        {
            entry = go.AddComponent<ActivityRankItemComponent>();
			entry.init();
        }
        
        entry.SetData(index + 1, dataElement as RoundFightRankProperty);
    }

	/// <summary>
	/// 排行榜更新 胜场排行板
	/// </summary>
	private void _RefreshWudaoFightRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		// Same as the level callback, for WudaoFightRankProperty rows.
		var entry = go.GetComponent<ActivityRankItemComponent>();
		if (entry == null) 
		{
			entry = go.AddComponent<ActivityRankItemComponent>();
			entry.init();
		}

		entry.SetData(index + 1, dataElement as WudaoFightRankProperty);
	}
}
