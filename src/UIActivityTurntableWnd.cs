/*
 * Controls the turntable activity window. It keeps the activity config in TurntableData, the rank
 * list, and the rank-reward table, and turns UI actions into server requests through
 * PlayerCellInvoker. SetTurntableData stores the config, refreshes the component and requests the
 * score ranking, whose result arrives in SetTurntableRankData. A draw runs in order:
 * RequestTurntableDrawReward checks the remaining turns, opens the waiting window, arms the item
 * panel's unlock timeout and sends the request. SetRewardItemsList then merges the rewards by item
 * id and starts the spin, and when the spin ends the item panel calls ShowTurnRunningReward. Every
 * time check compares ServerTime divided by 100 with dates from ActivityHelper.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIActivityTurntableWnd : ViewController
{
    #region 字段
    /// <summary>
    /// Assigned in AddReference. Data setters check it for null because data can arrive while the
    /// window is not built.
    /// </summary>
    private UIActivityTurntableWndComponent _comp;
    /// <summary>
    /// Set when a buy request is sent and cleared on reconnect.
    /// </summary>
    public bool UnLockShowBuyFactTimes;
    /// <summary>
    /// Runs at most once: DoSmartBuyTimesBackDelegate clears it after calling it.
    /// </summary>
    public UIDelegate.Dele _onSmartBuyTimesBackDele;
    public List<TurntableRankProperty> TurntableRankPropertyList;
    private LevelLimitStruct turntableLimitStruct;
    private string tipString = ViSealedDB<UITextStruct>.Data(100800).Name;
    private string tipYuanBaoCostStr = ViSealedDB<UITextStruct>.Data(100810).Name;//"您的元宝不足！"
    /// <summary>
    /// Keyed by item id. The values are the nested TurntableScoreRewardRankItem data class at the
    /// end of this class, which hides the MonoBehaviour row of the same name here.
    /// </summary>
    public Dictionary<int, TurntableScoreRewardRankItem> RewardItemDic = new Dictionary<int, TurntableScoreRewardRankItem>();
    /// <summary>
    /// Rebuilt by InitTurntableScoreRankList and read by the rank rows and the rank panel to look
    /// up rewards by rank.
    /// </summary>
    public List<RankRewardStruct> scoreRankRewardList = new List<RankRewardStruct>();
    
    #endregion

    #region 构造函数
    public UIActivityTurntableWnd(WndModuleDefine.WNDMODULE model, string wndName,string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }
    #endregion 

    public UIActivityTurntableWndComponent Comp
    {
        get { return _comp; }
    }

    #region 重载
    public override void Open()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        RequestTurntableActionConfig();
        // Open builds the reward list with the default type, which maps to 9. SetTurntableData
        // rebuilds it later with the configured type.
        InitTurntableScoreRankList();
        base.Open();
    }
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Show();
    }
    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    /// <summary>
    /// 掉线重连执行
    /// </summary>
    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        if (_comp != null)
        {
            // Ends the component's current list-update callback and attaches it again to the
            // player's turntable list.
            _comp.GetPlayerTurntableListUpdateCallBack().End();
            Player.LocalPlayer.Property.PlayerTurntableList.UpdateArrayCallbackList
                .Attach(_comp.GetPlayerTurntableListUpdateCallBack(), _comp._OnPlayerTurntableListUpdateCallBack);
            UnLockShowBuyFactTimes = false;
        }
          
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses the component on "Anchors" if there is one, otherwise adds it, then registers it
        // as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityTurntableWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityTurntableWndComponent>();
        }
        AddSubPanel(_comp);
    }
    #endregion

    void _OnCloseCallBack()
    {
        // Closing from the bottom bar goes through the same path as the component's back button.
        _comp._BackBtnOnClick(null);
    }
   
    #region 协议控制
    public void RequestTurntableActionConfig()
    {
        PlayerCellInvoker.PlayerRequestActionConfig(Player.LocalPlayer, 18u, 0ul, 0u);
    }

    public void RequestTurntableDrawReward(int Times)
    {
        // For example, 3 turns left and Times 10 opens the buy panel with (3, 10) and sends
        // nothing.
        int remainTurnTimes = (int)_comp.RemainTimesNum;
        if (remainTurnTimes < Times)
        {
            if (this.Comp != null)
            {
                this.Comp.BuyTurntableTimesDetail.ShowDetialPanel();
                this.Comp.BuyTurntableTimesDetail.SmartBuyTurntableTimesDisplay(remainTurnTimes, Times);
            }
            return;
        }

        // The waiting window opens and the item panel's timeout is armed before the request is
        // sent. The timeout closes the window after UnlockBtnClickTime seconds even if no reply
        // arrives.
        UIWaitingResponseWnd.OpenResponseWnd(0f, false, string.Empty);
        _comp.TurntableActionPanel.DoCheckUnLock = true;

        // Kept so that ShowTurnRunningReward can work out the score gained and the draw count
        // after the spin.
        LastRequestTurnTimes = Times;

        PlayerCellInvoker.PlayerRequestTurnable(Player.LocalPlayer, unchecked((uint)Times));
        TalkingDataGA.OnEvent("2030");
        TurntableBtnCannotClick();
    }
    public int LastRequestTurnTimes { get; private set; }

    public void RequestTurntableScoreRank()
    {
        PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, 9);
    }

    public void RequestBuyTurnTimes(int buytimes)
    {
        // For example, 10 turns at a TurnPrice of 20 cost 200, which is compared with the player's
        // YuanBao. A shortfall only shows a notice.
        long CostYuanBao = buytimes * TurntableData.TurnPrice;
        if (Player.LocalPlayer.Property.YuanBao.Value < CostYuanBao)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipYuanBaoCostStr);
        }
        else
        {
            UnLockShowBuyFactTimes = true;
            PlayerCellInvoker.PlayerRequestBuyTurnTimes(Player.LocalPlayer, unchecked((uint)buytimes));
            TalkingDataGA.OnEvent("2030");
        }
    }
    public void SetBackDelegate(UIDelegate.Dele callback)
    {
        // A new callback replaces any earlier one that has not run yet.
        _onSmartBuyTimesBackDele = null;
        _onSmartBuyTimesBackDele = callback;

    }
    public void DoSmartBuyTimesBackDelegate()
    {
        if (_onSmartBuyTimesBackDele != null)
        {
            _onSmartBuyTimesBackDele();
            //用过一次就清空
            _onSmartBuyTimesBackDele = null;
        }
    }

    /// <summary>
    /// 活动是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsTurntableActivityOpen()
    {
        // A null StartTime means closed. When PrizeEndTime is set, the activity counts as open up
        // to and including that time; otherwise it is open whenever StartTime is non-empty.
        if (TurntableData.StartTime == null)
        {
            return false;
        }
        if (!TurntableData.PrizeEndTime.Equals(string.Empty))
        {
            long currentServerTime = (long)(ViTimerInstance.ServerTime / 100);
            long endPriceTime = ActivityHelper.GetDateTimeTotalSeconds(TurntableData.PrizeEndTime, EActivityTimeType.EATT_DATE);
            return currentServerTime <= endPriceTime;
        }
        return !TurntableData.StartTime.Equals(string.Empty);
    }

    /// <summary>
    /// 排行截止前可购买转动次数
    /// </summary>
    /// <returns></returns>
    public bool CanBuyTurntableTimes()
    {
        string endRankTime = TurntableData.RankEndTime;
        // Inclusive: buying is still allowed at the exact rank end time.
        long currentServerTime = (long)(ViTimerInstance.ServerTime / 100);
        long endOfTime = ActivityHelper.GetDateTimeTotalSeconds(endRankTime, EActivityTimeType.EATT_DATE);
        return currentServerTime <= endOfTime;
    }

    /// <summary>
    /// 汇总抽到的奖励，然后播放转盘效果
    /// </summary>
    /// <param name="list"></param>
    /// <param name="CurDarwRewardIndex"></param>
    public void SetRewardItemsList(List<RewardItems> list, int CurDarwRewardIndex)
    {
        if (RewardItemDic != null)
        {
            // The merge starts over on each draw. Entries with the same item id are summed: item 5
            // with counts 2 and 3 becomes one entry with count 5.
            RewardItemDic.Clear();
        }
        for (int i = 0; i < list.Count; i++)
        {
            int itemId = (int)list[i].ItemID;
            int itemCount = (int)list[i].ItemCount;
            if (RewardItemDic.ContainsKey(itemId))
            {
                RewardItemDic[itemId].ItemCount += itemCount;
            }
            else
            {
                TurntableScoreRewardRankItem rewardItem = new TurntableScoreRewardRankItem();
                rewardItem.itemType = (GameItemType)list[i].ItemType;
                rewardItem.ItemID = itemId;
                rewardItem.ItemCount = itemCount;
                RewardItemDic.Add(itemId, rewardItem);
            }
        }
        DoTurnRunningEffect(CurDarwRewardIndex);
    }

    public void DoTurnRunningEffect(int targetIndex)
    {
        if (_comp != null && WndRootGameobject != null)
        {
            _comp.DoTurnRunningMove(targetIndex);
        }
    }

    public void ShowTurnRunningReward()
    {
        if (_comp != null && WndRootGameobject != null)
        {
            int remainTurnTimes = (int)_comp.RemainTimesNum;
            // For example, a TurnScore of 10 and 5 draws give an addScore of 50.
            int addScore = TurntableData.TurnScore * LastRequestTurnTimes;
            _comp.TurnDrawShowRewardMgr.ShowPanel(addScore, LastRequestTurnTimes, remainTurnTimes);
            UIWaitingResponseWnd.CloseResponseWnd();
        }
    }

    /// <summary>
    /// 设置转数活动数据
    /// </summary>
    /// <param name="data"></param>
    public void SetTurntableData(TurntableDataProperty data)
    {
        TurntableData = data;
        if (_comp != null && WndRootGameobject != null)
        {
            _comp.InitMyInfo();
        }
        //请求转数积分榜
        RequestTurntableScoreRank();
        //判断是否开启此活动
        if (Comp == null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshTurntableItem(IsTurntableActivityOpen());
        }
        //设置转数类型信息
        InitTurntableScoreRankList(TurntableData.RankRewardType);
    }

    /// <summary>
    /// 转数积分榜请求回来的数据
    /// </summary>
    /// <param name="rankNum"></param>
    /// <param name="list"></param>
    public void SetTurntableRankData(int rankNum,List<TurntableRankProperty> list)
    {
        MyTurntableRankNum = rankNum;
        // Only the head entry is removed, and only when it belongs to the local player.
        if (list.Count > 0 && Player.LocalPlayerID == list[0].PlayerID)
        {
            list.RemoveAt(0);
        }
        TurntableRankPropertyList = list; 

        //如果活动窗口开着，就请求事件刷新数据
        if (_comp != null && WndRootGameobject != null)
        {
            _comp.RefreshMyRank();
            //初始化灰度
            int Count = Player.LocalPlayer.Property.PlayerTurntableList.Count;
            // The score comes from the first turntable entry and stays 0 when the player has none.
            int initScore = 0;
            if (Count != 0)
            {
                initScore = (int)Player.LocalPlayer.Property.PlayerTurntableList[0].Property.Score;
            }
            _comp.TurntableScoreRankPanel.RefreshRankConfig(MyTurntableRankNum, initScore, TurntableData.PrizeEndTime);
        }
    }

    /// <summary>
    /// 初始化转数活动排行榜配置表信息
    /// </summary>
    void InitTurntableScoreRankList(int theRankRewardType = 0)
    {
        if (scoreRankRewardList != null)
        {
            scoreRankRewardList.Clear();
        }
        //对应转数排行榜奖励表的类型
        int theDataType = 0;
        // Type 0 falls back to reward type 9.
        if (theRankRewardType == 0)
        {
            theDataType = 9;
        }
        else
        {
            theDataType = theRankRewardType;
        }
        foreach (var item in ViSealedDB<RankRewardStruct>.Datas)
        {
            if ((int)item.RewardType == theDataType)
            {
                scoreRankRewardList.Add(item);
            }
        }
    }

    public void TurntableBtnCanClick()
    {
        if (Comp != null)
        {
            Comp.BtnCanClick();
        }
    }

    public void TurntableBtnCannotClick()
    {
        if (Comp != null)
        {
            Comp.BtnCannotClick();
        }
    }
    #endregion

    #region 转数活动
    public TurntableDataProperty TurntableData
    {
        get;
        set;
    }
    public int MyTurntableRankNum { get; private set; }

    /// <summary>
    /// 是否还有剩余转动次数
    /// </summary>
    /// <returns></returns>
    public bool IsRemainTurntableNum()
    {
        //截止日期不可玩
        if (!CanBuyTurntableTimes())
        {
            return false;
        }

        var DataList = Player.LocalPlayer.Property.PlayerTurntableList;
        if (DataList != null && DataList.Count > 0)
        {
            //该玩家转数的数据
            var data = Player.LocalPlayer.Property.PlayerTurntableList[0].Property;
            //剩余次数
            uint theRemainTurnNum = data.TurnTimes.Value;
            // Turns remain only when the first entry's TurnTimes is above 0, and only before the
            // rank end time.
            if (theRemainTurnNum > 0)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    /// <summary>
    /// 显示玩家卡牌
    /// </summary>
    /// <param name="heroList"></param>
    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    /// <summary>
    /// 等级是否足够进入转数活动
    /// </summary>
    public bool IsCanEnterTurntable
    {
        get
        {
            // The result is cached once a record is found, so later reads skip the scan.
            if (turntableLimitStruct == null)
            {
                LevelLimitStruct limitStruct = null;
                for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
                {
                    LevelLimitStruct item = ViSealedDB<LevelLimitStruct>.Datas[i];
                    if (item.kLimitType.Value == 36)
                    {
                        limitStruct = item;
                        break;
                    }
                }
                turntableLimitStruct = limitStruct;
            }
            // Needs a positive level requirement no higher than the player's level: a requirement
            // of 20 at level 25 passes, and a requirement of 0 never does.
            return turntableLimitStruct.iNeedLevel > 0 && turntableLimitStruct.iNeedLevel <= Player.LocalPlayer.Property.Level.Value;
        }
    }

    public void CheckTurntable()
    {
        if (IsCanEnterTurntable)
        {
            // Requests the activity config only when the player's level allows entry.
            RequestTurntableActionConfig();
        }
    }

    /// <summary>
    /// Holds only a type, an id and a summed count for each drawn item.
    /// </summary>
    public class TurntableScoreRewardRankItem
    {
        public GameItemType itemType;
        public int ItemID;
        public int ItemCount;
    }
}
