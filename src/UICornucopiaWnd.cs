/*
 * Runs the window for a cornucopia draw activity. Request methods send calls through
 * PlayerCellInvoker, and the matching OnResponse methods store the server's data and refresh the
 * UICornucopiaWndComponent whenever Comp exists. The draw and stage-box requests clear
 * RewardItemList and set IsGetRewardBoxRequest before sending; SetRewardItemsList later refills
 * that list and starts the reward animation. Only one callback is held at a time:
 * SetCornucopiaCallBack stores it, and the next data or rank response that reaches it runs it once
 * and clears it. Whether the activity is open is judged from server time against theData's start
 * and end times plus a rank-clearing period after the end.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 招财窗口。
/// </summary>
public class UICornucopiaWnd : ViewController
{
    #region ShortCut Properties
    /// <summary>
    /// 界面控制组件。
    /// </summary>
    public UICornucopiaWndComponent Comp { get; private set; }

    /// <summary>
    /// 是否是领取金箱子的请求
    /// </summary>
    public bool IsGetRewardBoxRequest;
    #endregion

    #region Core

    public UICornucopiaWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    /// <summary>
    /// 打开界面。
    /// </summary>
    public override void Open()
    {
        // The bottom bar shows money, gold and the cornucopia coin, and _OnCloseCallBack is its
        // close handler; unlike Show, Open also asks the server for the rank list.
        List<VirtualItemID> bottomData=new List<VirtualItemID>();
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_CORNUCOPIA_COIN);
        RequestCornucopiaRank();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,60000,bottomData);
        base.Open();
    }

    public override void Show()
    {
        List<VirtualItemID> bottomData=new List<VirtualItemID>();
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        bottomData.Add(VirtualItemID.GAME_ITEM_ID_CORNUCOPIA_COIN);

        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,60000,bottomData);
        base.Show();
    }

    /// <summary>
    /// 关闭界面。
    /// </summary>
    public override void Close()
    {
        // The bottom bar is registered against this window, so it is closed here after the base
        // close.
        base.Close();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
    }

    public override void OnReconnectHandle()
    {
        //断线重连之后，可以获取道具宝箱
        base.OnReconnectHandle();
        // Comp is null until AddReference has run, so nothing is rebound before the window has
        // been built; the flag is reset so the next reward result is treated as a draw result.
        if (Comp!=null)
        {
            IsGetRewardBoxRequest=false;
            Comp.CornucopiaCountForReconnectEventBinde();
            Comp.CornucopiaSpaceRewardListForReconnectEventBinde();
        }
    }
    #endregion

    #region AddReference
    public override void AddReference()
    {
        base.AddReference();

        //场景参考。
        Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICornucopiaWndComponent>();
        // Reuses the component already on the Anchors child and adds one only when the prefab
        // lacks it, so the rest of the class can rely on Comp after this.
        if (Comp == null)
        {
            Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICornucopiaWndComponent>();
        }
        AddSubPanel(Comp);
    }
    #endregion
    private void _OnCloseCallBack()
    {
        if(Comp!=null)
        {
            // The bottom bar's back action goes through the same handler as the component's own
            // back button, called with a null sender.
            Comp._BackBtnOnClick(null);
        }
    }
    /// <summary>
    /// Stacks a popped child window above the component's black panel: the root panel goes one
    /// depth higher and the inner content panel one more, e.g. black panel depth 10 gives root 11
    /// and content 12. The VIP tip only has its root panel raised.
    /// </summary>
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        if (Comp != null)
        {
            if (type == WndModuleDefine.WNDMODULE.WND_RULE_VIEW)
            {
                UIPanel WndPanel = AllWndInstance.Instance.RuleViewWndInstance.WndRootGameobject.GetComponent<UIPanel>();
                UIPanel ContentPanel = AllWndInstance.Instance.RuleViewWndInstance.WndRootGameobject.transform.Find("Anchors/Rule/Panel").GetComponent<UIPanel>();
                WndPanel.depth = Comp.theForBlackPanel.depth + 1;
                ContentPanel.depth = WndPanel.depth + 1;
            }
            if (type == WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD)
            {
                UIPanel WndPanel = AllWndInstance.Instance.LevelRewardWndInstance.WndRootGameobject.GetComponent<UIPanel>();
                WndPanel.depth = Comp.theForBlackPanel.depth + 1;
                UIPanel ContentPanel = AllWndInstance.Instance.LevelRewardWndInstance.WndRootGameobject.transform.Find("Anchors/AnchorCenter/Panel").GetComponent<UIPanel>();
                ContentPanel.depth = WndPanel.depth + 1;
            }
            if (type == WndModuleDefine.WNDMODULE.WND_VIPTIP)
            {
               UIPanel WndPanel = AllWndInstance.Instance.UIVIPTipWndInstance.WndRootGameobject.GetComponent<UIPanel>();
               WndPanel.depth = Comp.theForBlackPanel.depth + 1;

            }
        }
    }
    public override void Back()
    {
        // Lets the component unwind its card-info view before the base back logic runs.
        if(Child == WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE)
        {
            Comp._OnCardInfoBack();
        }
        base.Back();
    }

    /// <summary>
    /// Red-dot check. It returns false during the rank period after the activity ends and true
    /// whenever the draw count is above zero. Otherwise a stage with a nonzero ID counts when the
    /// draw count has reached that ID and its box has not been claimed.
    /// </summary>
    public bool RedRefresh()
    {
        if (IsOutEndTimeAndInClearRankTime())
        { return false; }
        if (Player.LocalPlayer.Property.CornucopiaDrawCount>0)
        {
            return true;
        }

        for (int i=0;i<ViSealedDB<CornucopiaTimesStageStruct>.Datas.Count;i++)
        {
            CornucopiaTimesStageStruct cornucopiaTimesStageStruct=ViSealedDB<CornucopiaTimesStageStruct>.Datas[i];
            if (cornucopiaTimesStageStruct.ID==0)
            { continue; }

            if (CurrCornucopiaDrawCount>=cornucopiaTimesStageStruct.ID && !IsTheBoxGeted(cornucopiaTimesStageStruct.ID))
            {
                return true;
            }
        }
        return false;
    }
    private bool IsTheBoxGeted(int targetPassRewardId)
    {
        // Claim state is keyed by stage ID wrapped as ViStreamUInt32; a missing key means
        // unclaimed, and only a stored value of 1 means claimed.
        ViStreamUInt32 v = new ViStreamUInt32((uint)targetPassRewardId);
        ReceiveDataInt8Property isGeted;
        bool hasKey = Player.LocalPlayer.Property.CornucopiaRewardList.TryGetValue(v, out isGeted);
        if (!hasKey)
        {
            return false;
        }
        return isGeted.Value == 1? true:false;
    }
    public void RequestCornucopiaData()
    {
        PlayerCellInvoker.PlayerRequestCornucopiaData(Player.LocalPlayer);
    }


    public void RequestDrawReward()
    {
        if (RewardItemList!=null)
        {
            RewardItemList.Clear();
        }
        IsGetRewardBoxRequest=false;
        
        //先做元宝不足判断
        int yuanbaoCost = timesCount == 0? ConstValue.CornuCopia1Cost.Value:ConstValue.CornuCopia10Cost.Value;
        // The cost is the single-draw price when timesCount is 0 and the ten-draw price otherwise.
        // When yuanbao is short, the VIP tip gets the next VIP level and the shortfall, e.g. cost
        // 100 with 30 held gives 70, and no request is sent.
        if (Player.LocalPlayer.Property.YuanBao < yuanbaoCost)
        {
            int vipLevel=(int)Player.LocalPlayer.Property.VIPLevel+1;
            AllWndInstance.Instance.UICornucopiaWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD,vipLevel, yuanbaoCost - (int)Player.LocalPlayer.Property.YuanBao.Value);
            return;
        }
        
        // The server takes the double-card choice as a byte, 1 for use and 0 for not.
        byte isDouble=IsUseDoubleCard == true ? (byte)1 : (byte)0;
        PlayerCellInvoker.PlayerRequestCornucopiaDrawReward(Player.LocalPlayer,timesCount,isDouble);
    }

    /// <summary>
    /// 0 selects the single-draw price and any other value the ten-draw price; the value is sent to
    /// the server unchanged.
    /// </summary>
    public byte timesCount { get; set; }

    public void ReuqestCornucopiaStageRewardBox(uint StageID)
    {
        if (RewardItemList!=null)
        {
            RewardItemList.Clear();
        }
        // Marks the coming reward result as a stage-box claim; SetRewardItemsList sets it back to
        // false.
        IsGetRewardBoxRequest = true;
        PlayerCellInvoker.RequestReceiveCornucopiaStageReward(Player.LocalPlayer, StageID);
    }

    public void RequestCornucopiaPoolMoney()
    {
        PlayerCellInvoker.PlayerRequestCornucopiaMoney(Player.LocalPlayer);
    }

    public void RequestCornucopiaRank()
    {
        PlayerCellInvoker.PlayerRequestRankTopList(Player.LocalPlayer, RankType.Cornucopia);
    }

    public CornucopiaDataProperty theData { get; private set; } = new CornucopiaDataProperty();
    /// <summary>
    /// 响应活动数据请求。
    /// </summary>
    public void OnResponseCornucopiaData(List<CornucopiaDataProperty> CornucopiaDataProperty)
    {
        // An empty response is ignored completely: theData keeps its old value, no pool request is
        // made and the pending callback stays.
        if(CornucopiaDataProperty.Count>0)
        {
            theData=CornucopiaDataProperty[0];
            RequestCornucopiaPoolMoney();
            if (AllWndInstance.Instance.MainWndInstance.IsOpen()&&
                AllWndInstance.Instance.MainWndInstance.IsActive())
            {
                // The main window's activity button stays visible both while the activity runs and
                // during the rank period after it ends.
                bool _activeOpen = IsOpenTheActivity()||IsOutEndTimeAndInClearRankTime();
                AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshCornucopiaBtnActivityItem(_activeOpen);
            }
            if (_onCornucopiaCallBack!=null)
            {
                _onCornucopiaCallBack();
                _onCornucopiaCallBack=null;
            }
            
        }
    }
    public bool IsOpenTheActivity()
    {
        // A StartTime of 0 means no activity data, so the result is false; both bounds are
        // inclusive.
        if (theData.StartTime!=0)
        {
            long _currServerTime = (long)ViTimerInstance.ServerTime;
            return (_currServerTime <= theData.EndTime  && _currServerTime >= theData.StartTime)? true:false;
        }
        return false;
    }
    public bool IsOutEndTimeAndInClearRankTime()
    {
        if(theData.StartTime!=0)
        {
            var currServerTime = (long)ViTimerInstance.ServerTime;
            // The rank period runs from EndTime to EndTime plus CornuCopiaRankTime, both
            // inclusive, e.g. end 1000 with rank time 3600 gives 1000 to 4600. At exactly EndTime
            // this and IsOpenTheActivity are both true.
            var clearTime=theData.EndTime+ConstValue.CornuCopiaRankTime.Value;
            return (currServerTime <= clearTime && currServerTime >= theData.StartTime && currServerTime >= theData.EndTime)? true:false;
        }
        return false;
    }
    
    public int thePoolMoney { get; private set; }
    /// <summary> 响应奖池数据请求 </summary>
    public void OnResponseCorncopiaPoolMoney(int MoneyPool)
    {
        thePoolMoney=MoneyPool;
        if (Comp != null)
        { Comp.RefreshYuanBaoPoolDisplay();}
    }

    public int MyRankValue { get; private set; }

    public List<CornucopiaRankProperty> CornucopiaRankNormalList = new List<CornucopiaRankProperty>();
    public List<CornucopiaRankProperty> CornucopiaRankEliteList = new List<CornucopiaRankProperty>();

    public class CornucopiaRankPropertyComparer : IComparer<CornucopiaRankProperty>
    {
        public int Compare(CornucopiaRankProperty left, CornucopiaRankProperty right)
        {
            // Comparing right to left sorts by descending score.
            return right.CornucopiaScore.CompareTo(left.CornucopiaScore);
        }
    }
    /// <summary> 响应精英榜单数据请求 </summary>
    public void OnResponseCornucopiaRankList(int RankValue, List<CornucopiaRankProperty> CornucopiaRankPropertyList)
    {
        CornucopiaRankNormalList.Clear();
        CornucopiaRankEliteList.Clear();
        // The first entry is dropped before any use, so the list must hold at least one entry or
        // RemoveAt throws.
        CornucopiaRankPropertyList.RemoveAt(0);
        MyRankValue = RankValue;
        if (Comp != null)
        {
            Comp.MyRankHandle(RankValue, CornucopiaRankPropertyList);
        }
        // The normal list becomes the caller's list object itself, so the later sort also reorders
        // the caller's list.
        CornucopiaRankNormalList = CornucopiaRankPropertyList;
        for (int i = 0; i < CornucopiaRankNormalList.Count; ++i)
        {
            if (CornucopiaRankNormalList[i].CornucopiaScore >= ConstValue.CornuCopiaEliteRankScore.Value)
            {
                // The elite list holds entries whose score reaches the elite threshold, in the
                // same order as the normal list.
                CornucopiaRankEliteList.Add(CornucopiaRankNormalList[i]);
            }
        }
        // The callback runs before the sorts below, so it sees both lists in server order.
        if (_onCornucopiaCallBack!=null)
        {
            _onCornucopiaCallBack();
            _onCornucopiaCallBack=null; 
        }

        // Both lists end up highest score first, which is the order MyRankValueInElite reads.
        CornucopiaRankNormalList.Sort(new CornucopiaRankPropertyComparer());
        CornucopiaRankEliteList.Sort(new CornucopiaRankPropertyComparer());
    }
    private UIDelegate.Dele _onCornucopiaCallBack;
    public void SetCornucopiaCallBack(UIDelegate.Dele theDele)
    {
        _onCornucopiaCallBack = theDele;
    }
    /// <summary>
    /// The local player's 1-based position in the sorted elite list, or 0 when the player is not in
    /// it.
    /// </summary>
    public int MyRankValueInElite
    {
        get
        {
            if (CornucopiaRankEliteList.Count>0)
            {
                for (int i=0;i<CornucopiaRankEliteList.Count;i++)
                {
                    if (CornucopiaRankEliteList[i].PlayerID == Player.LocalPlayerID)
                    {
                        return i + 1;
                    }
                }
            }
            return 0;
        }
    }
    public int CurrCornucopiaDrawCount{
            get { return (int)Player.LocalPlayer.Property.CornucopiaDrawCount;}}

    
    public bool IsUseDoubleCard;
    public class CornucopiaRewardRankItem
    {
        public GameItemType itemType;
        public int ItemID;
        public int ItemCount;
    }
    public Dictionary<int, CornucopiaRewardRankItem> RewardItemDic = new Dictionary<int, CornucopiaRewardRankItem>();

    public List<CornucopiaRewardRankItem> RewardItemList = new List<CornucopiaRewardRankItem>();

    public void SetRewardItemsList(List<RewardItems> list)
    {
        if (Comp!=null)
        {
            // Detects double-card use by comparing returned counts with the preview counts
            // doubled. For item ID 2 one is taken off first, so a preview of 11 expects 20, while
            // other items expect twice the preview. A found entry with ItemID 0 counts as no
            // match. This method only ever sets IsUseDoubleCard to true.
            for (int index=0;index<Comp.RewardItems.Length;index++)
            {
                int thePreviewID=Comp.RewardItems[index].theData.ItemID;
                int thePreviewCount = Comp.RewardItems[index].theData.ItemCount;
                var tempValue=list.Find(item=>item.ItemID==thePreviewID);
                if (tempValue.ItemID !=0)
                {
                    int theDoubleCount=thePreviewID==2? (thePreviewCount-1)*2:thePreviewCount*2;
                    if (tempValue.ItemCount ==theDoubleCount)
                    {
                        IsUseDoubleCard=true;
                        break;
                    }
                }
            }
        }

        IsGetRewardBoxRequest = false;
        RequestCornucopiaPoolMoney();
        // Entries are appended, so this relies on the request methods having cleared
        // RewardItemList first.
        for (int index = 0; index < list.Count; index++)
        {
            CornucopiaRewardRankItem dataItem = new CornucopiaRewardRankItem();
            dataItem.itemType = (GameItemType)(list[index].ItemType);
            dataItem.ItemID = (int)(list[index].ItemID);
            dataItem.ItemCount = (int)(list[index].ItemCount);
            RewardItemList.Add(dataItem);
        }
        if (Comp!=null)
        { Comp.DoAnimationThenShowReward(); }
    }

    /// <summary>
    /// Fixed template ID used to look up the coin's item data.
    /// </summary>
    public int CornucopiaCoinID
    {
        get { return 104; }
    }

    /// <summary>
    /// Fixed template ID used both for the item data lookup and for counting the player's stack.
    /// </summary>
    public int CornucopiaDoubleRewardCardID
    {
        get{ return 105;}
    }

    private ItemStruct drawCoinStruct;
    public ItemStruct DrawCoinStruct
    {
        get{
            // Loaded once and cached; if GetData returns null, the lookup is repeated on each
            // access.
            if (drawCoinStruct==null)
            {
                drawCoinStruct=ViSealedDB<ItemStruct>.GetData(CornucopiaCoinID);

            }
            return drawCoinStruct;
        }
    }

    private ItemStruct drawDoubleStruct;
    public ItemStruct DrawDoubleStruct
    {
        get{
            if (drawDoubleStruct==null)
            {
                drawDoubleStruct=ViSealedDB<ItemStruct>.GetData(CornucopiaDoubleRewardCardID);
            }
            return drawDoubleStruct;
        }
    }

    public int theOwnCornucopiaDoubleCardCount
    {
        get{
            // Counts only the first inventory entry whose template matches, and 0 when none is
            // found.
            var itemStack=Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item=>item.Property.TemplateID.Value==CornucopiaDoubleRewardCardID);
            int stackCount=0;
            if (itemStack!=null)
            {stackCount=(int)(itemStack.Property.StackCount);}
            return stackCount;
        }
    }
}
