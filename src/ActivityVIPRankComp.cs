/*
 * Runs a rank activity panel with two tabs chosen by toggleRankDetails. The details tab asks the
 * server for the top list of the rank type mapped from mType. The reward tab lists every
 * RankRewardStruct whose RewardType matches the reward type mapped from mType. Both tabs read the
 * activity's end time from RankActivityManger and start a once-per-second SecondCall, which writes
 * the remaining time to both end-time labels until the activity ends. Rank data arrives through
 * UpdateActivityVIPRankList, which shows the player's own rank and fills the details panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NetProto;

/// <summary>
/// 1.显示VIP等级积分排行榜面板
/// </summary>
public class ActivityVIPRankComp : ActivityScriptManager
{
    public UIDragPanelOptimise dragPanelRankDetails;
    public UIDragPanelOptimise dragPanelRankReward;
    public UILabel myRankDesLabel;
    public UILabel myRankValueLabel;           //显示我的排名
    public UILabel myRankTypeDesLable;         //显示我的VIP积分描述
    public UILabel myRankTypeDesValueLable;    //显示我的VIP积分描述值
    public UILabel myRankDetailsEndTime;
    public UIToggle toggleRankDetails;
    public UIToggle toggleRankReward;
    public UIWidget container_RankReward;
    public UIWidget container_RankDetails;
    public UILabel myRankRewardEndTime;
    private int mEndTime;
    private List<RankRewardStruct> RankRewardList = new List<RankRewardStruct>();

    /// <summary>
    /// 增加引用关系
    /// </summary>
    public override void AddReference()
    {
    }

    private void RequestRankActivityData(int Type)
    {
        // The mapped rank type is narrowed to a byte for the request; every value getRankType
        // returns fits.
        PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, (byte)getRankType((UInt32)Type));
    }

    /// <summary>
    /// 增加事件监听关系
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        // The handler branches on toggleRankDetails.value, so this one listener drives both tabs.
        EventDelegate.Set(toggleRankDetails.onChange, onToggleChange);
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        EventDelegate.Remove(toggleRankDetails.onChange, onToggleChange);
    }

    void onToggleChange()
    {
        if (toggleRankDetails.value == true)
        {
            switchToRankDetails();
        }
        else
        {
            switchToRankReward();
        }
    }

    void switchToRankDetails()
    {
        if (RankActivityManger.Instance.ActicityRankPropertyList.Count > 0)
        {
            for (int i = 0; i < RankActivityManger.Instance.ActicityRankPropertyList.Count; i++)
            {
                if (RankActivityManger.Instance.ActicityRankPropertyList[i].ActivityRankType == mType)
                {
                    // EndTime is divided by 100 to match SecondCall, which divides ServerTime by
                    // 100 (for example, 360000 becomes 3600). If no entry matches mType, mEndTime
                    // keeps its previous value.
                    this.mEndTime = (int)RankActivityManger.Instance.ActicityRankPropertyList[i].EndTime / 100;
                    break;
                }
            }
        }
        NGUITools.SetActive(container_RankDetails.gameObject, true);
        NGUITools.SetActive(container_RankReward.gameObject, false);

        RequestRankActivityData(this.mType);

        // Cancelling before InvokeRepeating leaves a single countdown when tabs are switched
        // repeatedly. The zero delay fills the labels at once, without waiting a second.
        base.CancelInvoke("SecondCall");
        base.InvokeRepeating("SecondCall", 0, 1f);
    }

    void switchToRankReward()
    {
        if (RankActivityManger.Instance.ActicityRankPropertyList.Count > 0)
        {
            for (int i = 0; i < RankActivityManger.Instance.ActicityRankPropertyList.Count; i++)
            {
                if (RankActivityManger.Instance.ActicityRankPropertyList[i].ActivityRankType == mType)
                {
                    this.mEndTime = Convert.ToInt32((RankActivityManger.Instance.ActicityRankPropertyList[i].EndTime) / 100);
                    break;
                }
            }
        }
        NGUITools.SetActive(container_RankDetails.gameObject, false);
        NGUITools.SetActive(container_RankReward.gameObject, true);

        // If mType is not one of the six mapped activity types, this stays 0, and only reward rows
        // whose RewardType is 0 are listed.
        int rewardItemRankType = 0;
        RankRewardList.Clear();
        GetTypeOfRankType(mType, ref  rewardItemRankType);
        foreach (RankRewardStruct raningProperty in ViSealedDB<RankRewardStruct>.Datas)
        {
            if ((int)raningProperty.RewardType == rewardItemRankType) //同类型才添加
            {
                RankRewardList.Add(raningProperty);
            }
        }

        // Rebuilds the reward panel from the list just filtered.
        dragPanelRankReward.Begin<RankRewardStruct>(RankRewardList, _OnRefreshRewardItemCallback, 3, 0.ToString(), 0.0f, null,null,null,true);


        base.CancelInvoke("SecondCall");
        base.InvokeRepeating("SecondCall", 0, 1f);

    }
    public void SecondCall()
    {
        int ServerNowTime = (int)ViTimerInstance.ServerTime / 100;

        // Once the current time reaches mEndTime, the timer stops itself and both labels show text
        // 429.
        if (mEndTime <= ServerNowTime)
        {
            base.CancelInvoke("SecondCall");
            myRankDetailsEndTime.text = String.Format(ViSealedDB<UITextStruct>.Data(429).Name);
            myRankRewardEndTime.text = String.Format(ViSealedDB<UITextStruct>.Data(429).Name);
        }
        else
        {
            myRankDetailsEndTime.text = GetDateTimeBySec(mEndTime - ServerNowTime);
            myRankRewardEndTime.text = GetDateTimeBySec(mEndTime - ServerNowTime);
        }
    }


    /// <summary>
    /// Turns seconds into days, hours and minutes, dropping the leftover seconds. Example: 90061
    /// gives day 1, h (90061-86400)/3600 = 1, m (90061-86400-3600)/60 = 1. The text starts with
    /// text 430 followed by a green color tag.
    /// </summary>
    String GetDateTimeBySec(int secs)
    {
        String EndTimeDesc = String.Empty;
        string slashString = "[00ff00]";
        EndTimeDesc = String.Format("{0}{1}", ActivityHelper.GetStrFromUITextStruct(430), slashString);
        int day = secs / (60 * 60 * 24);
        int h = (secs - day * 24 * 60 * 60) / 3600;
        int m = (secs - day * 24 * 60 * 60 - h * 60 * 60) / 60;

        EndTimeDesc += String.Format(ViSealedDB<UITextStruct>.Data(428).Name, day);
        EndTimeDesc += String.Format(ViSealedDB<UITextStruct>.Data(425).Name, h);
        EndTimeDesc += String.Format(ViSealedDB<UITextStruct>.Data(426).Name, m);

        return EndTimeDesc;
    }

    private void _OnRefreshRewardItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        // Note must contain a '|'. The part before it and the part after it go to the row; with no
        // separator, nodeStr[1] throws IndexOutOfRangeException.
        RankRewardStruct Element = (RankRewardStruct)dataElement;

        //创建UI Item
        ActivityRankRewardItemComponent activityRankRewardItemComponent = go.GetComponent<ActivityRankRewardItemComponent>();
        activityRankRewardItemComponent.CreateReward((RewardStruct)Element.RewardItem);

        //拼接Note
        var nodeStr = Element.Note.Split(char.Parse("|"));
        activityRankRewardItemComponent.SetData(nodeStr[0], nodeStr[1]);
    }

    /// <summary>
    /// 更新数据显示
    /// </summary>
    public void UpdateActivityVIPRankList(int iRankValue,List<RechargeRankProperty> kList)
    {
        //自己的数据显示
        ShowMyVIPRankInfo(iRankValue, kList);

        //前20人的排名
        kList.RemoveAt(0);
        // The first entry of kList is dropped before display, which changes the caller's own list,
        // and an empty list makes RemoveAt throw. StopAllCoroutines ends any fill still running
        // from an earlier update.
        StopAllCoroutines();
        StartCoroutine(InitVIPRankDragPanel(kList));
    }

    private IEnumerator InitVIPRankDragPanel(List<RechargeRankProperty> list)
    {
        // StartCoroutine runs the body up to the yield straight away, so Begin fills the panel
        // during the call.
        dragPanelRankDetails.Begin<RechargeRankProperty>(list, _RefreshVIPRankItemCallback, 2, getRankType((uint)mType).ToString());
        yield return null;
    }

    /// <summary>
    /// 刷新VIP等级排行回调函数
    /// </summary>
    private void _RefreshVIPRankItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        //创建UI Item
        ActivityVIPRankItemComponent activityVIPRankItemComponent = go.GetComponent<ActivityVIPRankItemComponent>();
        // A row without the item component gets one added and initialised on first use. index
        // counts from 0, so the rank shown is index + 1.
        if(activityVIPRankItemComponent == null)
        {
            activityVIPRankItemComponent = go.AddComponent<ActivityVIPRankItemComponent>();
            activityVIPRankItemComponent.init();
        }
          
        activityVIPRankItemComponent.SetData((index + 1), (RechargeRankProperty)dataElement);
    }


    private void ShowMyVIPRankInfo(int iRankValue, List<RechargeRankProperty> kList)
    {
        // A rank of zero or less means the player is unranked. The label then shows text 1516
        // formatted with 100, and the VIP value shows 0.
        if (iRankValue > 0)
        {
            myRankValueLabel.text = iRankValue.ToString();
            myRankTypeDesValueLable.text = Player.LocalPlayer.Property.VIPLevel.Value.ToString();

        }
        else
        {
            myRankValueLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1516).Name, 100);
            myRankTypeDesValueLable.text = '0'.ToString();
        }

    }




    int  getRankType(UInt32 activityType)
    {
        // Activity types that are not listed fall back to 1, the same rank type as total consume.
        int rankType = 1;
        switch (activityType)
        {
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_TOTAL_CONSUME_RANK:
                {
                    rankType = 1;
                }
                break;
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_TOTAL_CHARGE_RANK:
                {
                    rankType = 3;
                }
                break;
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_ARENA_SCORE_RANK:
                {
                    rankType = 5;
                }
                break;
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_VIP_EXP:
                {
                    rankType = 8;
                }
                break;
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_SERVANT_RANK:
                {
                    rankType = 7;
                }
                break;
            case (UInt32)NetProto.ActivityType.ACTIVITY_TYPE_GUILD_RANK:
                {
                    rankType = 16;
                }
                break;

        }

        return rankType;
    }
       

    /// <summary>
    /// The ref value is left unchanged when mType matches none of the six cases.
    /// </summary>
    void GetTypeOfRankType(int mType, ref int RankRewardType)
    {
        switch (mType)
        {
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_TOTAL_CONSUME_RANK:
                {
                    RankRewardType = (int)ViewRankRewarType .VIEW_RANK_REWARD_CONSUME_RANK;
                }
                break;
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_TOTAL_CHARGE_RANK:
                {
                    RankRewardType = (int)ViewRankRewarType.VIEW_RANK_REWARD_CHARGE_RANK;
                }
                break;
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_ARENA_SCORE_RANK:
                {
                    RankRewardType = (int)ViewRankRewarType.VIEW_RANK_REWARD_SCORE_RANK;
                }
                break;
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_VIP_EXP:
                {
                    RankRewardType = (int)ViewRankRewarType.VIEW_RANK_REWARD_VIP_RANK;
                }
                break;
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_SERVANT_RANK:
                {
                    RankRewardType = (int)ViewRankRewarType.VIEW_RANK_REWARD_SERVANT_SCORER_RANK;
                }
                break;
            case (int)NetProto.ActivityType.ACTIVITY_TYPE_GUILD_RANK:
                {
                    RankRewardType = (int)ViewRankRewarType.VIEW_RANK_REWARD_GUILD_RANK;
                }
                break;
        }
    }
}
