/*
 * Runs the arena ranking panel: it looks up its widgets once, binds player data to them, asks the
 * server for the enemy list, and reacts to button clicks and player-property changes. AddReference
 * finds the child objects and calls _Bind. AddEventListener wires buttons and property callbacks
 * and starts a self-rearming one-second timer that keeps the cooldown label current.
 * UpdateArenaInfo turns a rank list into flagged rows for the scroll view. Buying battles and
 * clearing the cooldown both open an alert whose ArrayList payload starts with an ActionType,
 * which OnConfirmCallBack reads to decide what to send to the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIPvpComponent : BaseWinPanel {
    //wnd root
    GameObject _rivalItem;
    GameObject _rivalItemRoot;

    // 调整布阵
    GameObject _adjustBtn;

    // 排名
    GameObject _rankingBtn;
    GameObject _refreshBtn;
    UILabel _refreshBtnLabel;

    //战斗记录
    private GameObject _recordBtn;

    GameObject _explainBtn;
    GameObject _rewardBtn;
    GameObject _backBtn;

    UILabel _surplusNumLabel;
    UIRuleComponent _ruleComponent;
    UILabel _timeValueLabel;
    /// <summary>
    /// Single timer node reused on every tick by _RefleshCDTimes; detaching it in
    /// RemoveEventListener is what stops the one-second loop.
    /// </summary>
    ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    private GameObject _buyArenaNumBtn;
    private GameObject _arenaStoreBtn;

    private UILabel _refreshNumLabel;





    /// <summary>
    /// Handle for the ArenaBuyCount subscription; attached in AddEventListener and ended in
    /// RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ArenaBuyCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Remaining arena cooldown from LocalPlayerControler.GetArenaCDTime, cached by
    /// _RefreshCoolTime; any value above zero makes RefreshCDTime offer a paid cooldown clear
    /// instead of requesting enemies.
    /// </summary>
    int subTime;
    List<uint> _arenaDefendInfo = new List<uint>();
    int _totalPower;
    GameObject _showRivalInfo;
    private UIServantShowComponent ServantShowContainerMain;
    [Header("滚动视图")]
    [SerializeField]
    private UIDragPanelOptimise dragPanel;
    //排行列表
    private List<ArenaTeamInfo.ArenaRankInfo> listTeamInfo;
    [NonSerialized]
    public int ExpectedServantViewTemplateID;
    [Header("天下第一的名字")]
    [SerializeField]
    private UILabel _tianXiaDiYiLabel;
    [Header("排行奖励小红点")]
    [SerializeField]
    private GameObject RewardTip;
    /// <summary>
    /// Set true by _Bind and by _OnEnd2; RefreshCDTime only requests a new enemy list while it is
    /// true.
    /// </summary>
    bool _isRefresh;
    List<GameObject> _arenaDefendList = new List<GameObject>();
    List<GameObject> _rivalList = new List<GameObject>();
    /// <summary>
    /// Rank entries that _OnEnd hands out to the rival items, cycling with a modulo when there are
    /// fewer entries than items.
    /// </summary>
    List<ArenaRankProperty> _kList;


    /// <summary>
    /// Subscription to lineup changes; ended in DeleteEventListener rather than
    /// RemoveEventListener, and also ended just before each Attach.
    /// </summary>
    private ViCallback<ViStreamUInt32, ReceiveDataSpaceServantProperty> _SpaceServantUpdateCallBack = new ViCallback<ViStreamUInt32, ReceiveDataSpaceServantProperty>();


    private ViAsynCallback<ViReceiveDataNode, object> _arenaUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Makes UpdateArenaInfo auto-scroll to the local player only once; cleared when the defence
    /// lineup changes so the next list re-centres.
    /// </summary>
    bool HasScrolledSelf;

    /// <summary>
    /// Limits the shared bottom bar to money, gold and honour, and shows the reward red dot only
    /// when the player has a PVP reward to collect.
    /// </summary>
    public override void Show()
    {
        base.Show();
        List<VirtualItemID> key = new List<VirtualItemID>();
        key.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        key.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        key.Add(VirtualItemID.GAME_ITEM_ID_HONOUR);
        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(key);
        RewardTip.SetActive(LocalPlayerControler.Instance.HasPvpRewardToCollect());
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Returns early once the controller is initialised, so the Find lookups and the first _Bind
    /// run only on first setup. Each path must match the prefab hierarchy; a missing child makes
    /// Find return null and the .gameObject access throws.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        if (_GetController().IsInit)
        {
            return;
        }

        _backBtn = transform.Find("Board/Buttons/CloseBtn").gameObject;
        _surplusNumLabel = transform.Find("Board/MyInfo/Aocao_Challenge/SurplusNum").GetComponent<UILabel>();

        _buyArenaNumBtn = transform.Find("Board/MyInfo/Aocao_Challenge/BuyNumBtn").gameObject;
        //adjust btn
        _adjustBtn = transform.Find("AnchorBottomLeft/Group/AdjustBtn").gameObject;
        _arenaStoreBtn = transform.Find("AnchorBottomLeft/Group/StoreBtn").gameObject;
        _rewardBtn = transform.Find("AnchorBottomLeft/Group/RewardBtn").gameObject;
        //ranking btn
        _rankingBtn = transform.Find("AnchorBottomLeft/Group/RankingBtn").gameObject;
        //rule btn
        _explainBtn = transform.Find("AnchorTopLeft/ExplainBtn").gameObject;
        ServantShowContainerMain = transform.Find("Board/ServantShowContainerMain").gameObject.GetComponent<UIServantShowComponent>();
        // Must be initialised here because UpdateArenaInfo later calls SetData on it for the
        // rank-1 player.
        ServantShowContainerMain.init();

        _ruleComponent = transform.Find("Rule").GetComponent<UIRuleComponent>();
        //e 龙套prefab
        _rivalItem = transform.Find("Board/Rival/Item").gameObject;

        _rivalItemRoot = transform.Find("Board/Rival").gameObject; 
        _showRivalInfo = transform.Find("Board/ShowInfo").gameObject;
        _timeValueLabel = transform.Find("Board/MyInfo/Aocao_Time/TimeValueLabel").GetComponent<UILabel>();

        // The rival item is kept as an inactive template; _OnEnd uses its local position as the
        // start point of every rival's flow path.
        _rivalItem.SetActive(false);

        // Called last because _Bind writes to _timeValueLabel and other references found above.
        _Bind();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        
        

        //界面按钮监听
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        // onClick is assigned rather than added, so calling AddEventListener again replaces
        // handlers instead of stacking them.
        UIEventListener.Get(_rankingBtn).onClick = _RankingBtnOnClick;
        UIEventListener.Get(_adjustBtn).onClick = _AdjustBtnOnClick;
        UIEventListener.Get(_explainBtn).onClick = _OpenRuleView;
        UIEventListener.Get(_rewardBtn).onClick = _RewardBtnOnClick;
        UIEventListener.Get(_buyArenaNumBtn).onClick = _BuyArenaNumBtnOnclick;
        UIEventListener.Get(_arenaStoreBtn).onClick = _ArenaStoreBtnOnClick;
        //数据更新监听
        Player.LocalPlayer.Property.ArenaBuyCount.CallbackList.Attach(_ArenaBuyCountCallback, _ArenaBuyCountUpdated);
        Player.LocalPlayer.Property.ArenaBattleTime.CallbackList.Attach(_arenaUpdateCallBack, _OnArenaBattleTimeUpdateCallBack);
        // Ended before Attach so the lineup callback is released before being attached again.
        _SpaceServantUpdateCallBack.End();
        Player.LocalPlayer.Property.SpaceServantPropertyList.UpdateArrayCallbackList.Attach(_SpaceServantUpdateCallBack, _OnSpaceServantUpdateCallBack);


        // Arms the first timer tick one second from now; OnStartTime re-arms it after each tick.
        _RefleshCDTimes();
    }

    /// <summary>
    /// Stops the timer and the buy-count and battle-time subscriptions; the lineup subscription
    /// stays until DeleteEventListener.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ArenaBuyCountCallback.End();
        _tipTimerNode.Detach();
        _arenaUpdateCallBack.End();
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _SpaceServantUpdateCallBack.End();
    }

    private void _OnSpaceServantUpdateCallBack(uint eventID, ViStreamUInt32 key, ReceiveDataSpaceServantProperty node)
    {
        // Only changes to the arena defence lineup matter here; other space configs are ignored.
        if (key.Value == ConstValue.ArenaSpaceDefenceConfigID.Value)
        {
            HasScrolledSelf = false;
            _Bind();
        }
    }

    /// <summary>
    /// Refreshes the cooldown and labels from local data first, then asks the server for the enemy
    /// list.
    /// </summary>
    private void _Bind()
    {
        _RefreshCoolTime();
        _isRefresh = true;
        UpdateInfo();

        int templateId = 1001;

        if (Player.LocalPlayer.Property.FollowServantId.Value > 0)
        {
            templateId = (int)Player.LocalPlayer.Property.FollowServantId.Value;
        }

        HeroStruct edb = ViSealedDB<HeroStruct>.Data(templateId);




        PlayerCellInvoker.ReqArenaFightEnemyList(Player.LocalPlayer);
    }

    /// <summary>
    /// Destroys every spawned defence item and empties the list so the next build starts from
    /// nothing.
    /// </summary>
    private void _ClearArenaItem()
    {
        foreach (GameObject go in _arenaDefendList)
        {
            NGUITools.Destroy(go);
        }
        _arenaDefendList.Clear();
    }

    /// <summary>
    /// Same clean-up for rival items: destroy each object, then clear the tracking list.
    /// </summary>
    private void _ClearRivalList()
    {
        foreach (GameObject go in _rivalList)
        {
            NGUITools.Destroy(go);
        }
        _rivalList.Clear();
    }

    /// <summary>
    /// Refreshes the labels derived from local player data; also called from _Bind.
    /// </summary>
    public void UpdateInfo()
    {
        _SetRankingLabel();
        _SetPowerLabel();
        _SetSurplusNumLabel();
    }

    /// <summary>
    /// Collects the nonzero, unique servant IDs in the defence lineup's slots into
    /// _arenaDefendInfo. Example: slots [5, 0, 5, 7] give [5, 7]. Only the entry whose key matches
    /// ArenaSpaceDefenceConfigID is read.
    /// </summary>
    void _CreateArenaDefendInfo()
    {
        _arenaDefendInfo.Clear();
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> kv in LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            if (kv.Key.Value == (int)ConstValue.ArenaSpaceDefenceConfigID)
            {
                for (int i = 0; i < ReceiveDataServantList.Count; ++i)
                {
                    uint servantId = kv.Value.Property.Servants[i].Value;
                    if (servantId > 0 && !_arenaDefendInfo.Contains(servantId))
                    {
                        _arenaDefendInfo.Add(servantId);
                    }
                }
            }
        }
    }

    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel,int index, GameObject go, object dataElement)
    {
        
        // Each row's ArenaTeamInfo receives the ArenaRankInfo element that UpdateArenaInfo placed
        // in listTeamInfo.
        ArenaTeamInfo info = go.GetComponent<ArenaTeamInfo>();
        info.SetData(dataElement as ArenaTeamInfo.ArenaRankInfo);


    }

    /// <summary>
    /// 后端排名查询并没有阵容数据，所以需要自己来运算
    /// </summary>
    private ArenaDefenceProperty GetSelfDefenceInfo(uint templateID)
    {
        // If the player does not own the servant, a default property with no template ID is
        // returned. Otherwise level, rank and star are narrowed to UInt16 and fight power to uint.
        ArenaDefenceProperty adp = new ArenaDefenceProperty();

        ReceiveDataServantInPlayerProperty playerServant = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)templateID);
        if (playerServant == null)
        {
            return adp;
        }

        adp.TemplateID = templateID;
        adp.Level = (UInt16)playerServant.HeroLevel;
        adp.Rank = (UInt16)playerServant.HeroRank;
        adp.Star = (UInt16)playerServant.HeroStar;
        adp.FightPower = (uint)playerServant.FightPower.Value;

        return adp;
    }

    /// <summary>
    /// Builds the scroll list from a rank list. An empty list returns without touching the view, so
    /// the previous rows stay visible.
    /// </summary>
    public void UpdateArenaInfo(List<ArenaRankProperty> kList)
    {
        if (kList.Count == 0) 
            return;
        
        // Replaces only the first entry for the local player, using
        // PvpWndInstance.CreateArenaRankProperty(0), and only while battleSelf is false.
        for(int i = 0; i < kList.Count; i++)
        {
            ArenaRankProperty info = kList[i];
            if (info.PlayerID == Player.LocalPlayerID && AllWndInstance.Instance.PvpWndInstance.battleSelf == false)
            {
                ArenaRankProperty localPlayerInfo = AllWndInstance.Instance.PvpWndInstance.CreateArenaRankProperty(0);
                kList[i] = localPlayerInfo;
                break;
            }
        }

        // Rows are ordered by ascending ArenaRank; the classification below depends on list
        // position after this sort.
        kList.Sort((ArenaRankProperty info1, ArenaRankProperty info2) =>
        {
           return info1.ArenaRank.CompareTo(info2.ArenaRank);
        });
        listTeamInfo = new List<ArenaTeamInfo.ArenaRankInfo>();
        for (int i = 0; i < kList.Count; i++)
        {
            ArenaTeamInfo.ArenaRankInfo listInfo = new ArenaTeamInfo.ArenaRankInfo();
            listInfo.property = kList[i];

            if (listInfo.property.PlayerID == Player.LocalPlayerID) {
                listInfo.self = true;
            }
            // The first ArenaEnmeyTopCount positions form the top band. Any row but the player's
            // can be worshipped, and hasWorshiped is read from ArenaWorshipList keyed by that
            // row's rank.
            if (i < ConstValue.ArenaEnmeyTopCount)
            {
                listInfo.canWorship = !listInfo.self;
                ReceiveDataUInt8Property receiveDataProperty = null;
                Player.LocalPlayer.Property.ArenaWorshipList.TryGetValue(new ViStreamUInt32((uint)kList[i].ArenaRank), out receiveDataProperty);
                listInfo.hasWorshiped = listInfo.canWorship && receiveDataProperty != null && receiveDataProperty.Value > 0;
                listInfo.CheckCanChallenge();
            }
            else if (kList[i].ArenaRank < Player.LocalPlayer.Property.ArenaRank)
            {
                // Better-ranked rows whose rank is inside the top band are dropped. Example: top
                // count 3 and player rank 10; a rank-2 row at index 5 is skipped, while rank 4
                // becomes challengeable.
                if (kList[i].ArenaRank <= ConstValue.ArenaEnmeyTopCount)
                {
                    continue;

                }
                listInfo.canChallenge = true;
            }
            else if (i < kList.Count - ConstValue.ArenaEnmeyAfterCount)
            {
                // In the middle band, a row whose rank is already listed is not added again;
                // instead, the existing row is marked challengeable.
                ArenaTeamInfo.ArenaRankInfo findInfo = listTeamInfo.Find((ArenaTeamInfo.ArenaRankInfo searchInfo) =>
                {
                    return searchInfo.property.ArenaRank == kList[i].ArenaRank;
                });
                if (findInfo != null)
                {
                    findInfo.canChallenge = true;
                    continue;
                }
                listInfo.canChallenge = true;

            }
            else
            {
                // The last ArenaEnmeyAfterCount positions are added without a challenge flag
                // unless their rank is already listed, in which case they are dropped.
                ArenaTeamInfo.ArenaRankInfo find = listTeamInfo.Find((ArenaTeamInfo.ArenaRankInfo searchInfo) =>
                {
                    return searchInfo.property.ArenaRank == kList[i].ArenaRank;
                });
                if (find != null)
                {
                    continue;
                }
            }
            listTeamInfo.Add(listInfo);

            
        }

        // Shows the rank-1 player's servant and name; if no row has rank 1, the previous model and
        // name stay.
        foreach (var item in listTeamInfo)
        {
            if (item.property.ArenaRank == 1)
            {
                ServantShowContainerMain.SetData(item.property.ServantTemplateID, "Skill24");
                _tianXiaDiYiLabel.text = item.property.PlayerName;
                break;
            }
        }

        dragPanel.Begin(listTeamInfo, _OnRefreshItemCallback);

        // FindIndex gives -1 when the player is absent, so scrollIndex is -3 and no scroll
        // happens. With the player at index 5, the view scrolls to index 3, leaving two rows
        // above.
        int scrollIndex = listTeamInfo.FindIndex((ArenaTeamInfo.ArenaRankInfo info) =>
        {
            return info.property.PlayerID == Player.LocalPlayerID;
        })-2;
        if (scrollIndex >= 0 && !HasScrolledSelf)
        {
            dragPanel.ForceScroll(scrollIndex);
            HasScrolledSelf = true;
        }
        
    }

    /// <summary>
    /// Assigns rank entries to rival items cyclically: five items and three entries give indices 0,
    /// 1, 2, 0, 1. Every item starts at the template's position, and item i ends 222 units right of
    /// it. The lists are built in reverse, but each object still pairs with its own offset.
    /// </summary>
    private void _OnEnd()
    {
        for (int i = 0; i < _rivalList.Count; i++)
        {
            int tempIndex = i % _kList.Count;
            _rivalList[i].GetComponent<RivalItem>().SetData(_kList[tempIndex]);
        }
        Vector3 endLocalPos = _rivalItem.transform.localPosition;
        List<Vector3> pathList = new List<Vector3>();
        List<Vector3> startPos = new List<Vector3>();
        for (int i = _rivalList.Count - 1; i >= 0; i--)
        {
            startPos.Add(endLocalPos);
            pathList.Add(endLocalPos + new Vector3(222 * i, 0, 0));
        }
        List<GameObject> objList = new List<GameObject>();
        for (int i = _rivalList.Count - 1; i >= 0; i--)
        {
            objList.Add(_rivalList[i]);
        }
        UIFlowListBase flowComponent = UIFlowListBase.Get(gameObject);
        // OnEnd is set before StartFlow so _OnEnd2 runs when this flow finishes and re-enables
        // refresh requests.
        flowComponent.OnEnd = new UIDelegate.Dele(this._OnEnd2);
        flowComponent.StartFlow(objList, startPos, pathList, 1f);
    }

    private void _OnEnd2()
    {
        _isRefresh = true;
    }


    /// <summary>
    /// The info panel is activated before SetData so its component is live when it receives data.
    /// </summary>
    private void _ShowRivalInfo(ArenaRankProperty property)
    {
        RivalItemInfo itemComponent = _showRivalInfo.GetComponent<RivalItemInfo>();
        _showRivalInfo.SetActive(true);
        itemComponent.SetData(property);
    }

    private void _ButtonNotOpenedOnClick(GameObject go)
    {
        // The resident notice window is activated first so its instance is ready before
        // ShowMessage is called.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    private void _RecordBtnOnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ARENAFIGHTRECORD);
    }
    /// <summary>
    /// Public entry point that opens the same fight-record child as the record button handler.
    /// </summary>
    public void OnRequestRecord()
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ARENAFIGHTRECORD);
    }

    /// <summary>
    /// While a cooldown remains, this opens a confirm alert quoting ClearCDFee, with payload
    /// [TYPE_ClearCD]. Otherwise it requests enemies only if _isRefresh is set; when neither case
    /// holds, it does nothing.
    /// </summary>
    public void RefreshCDTime()
    {
        if (subTime > 0)
        {
            ArrayList list = new ArrayList();
            list.Add((int)ActionType.TYPE_ClearCD);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), string.Format(_GetTextName(582), ConstValue.ClearCDFee.Value), 3, OnConfirmCallBack, list);
            return;
        }
        else if (_isRefresh)
        {
            PlayerCellInvoker.ReqArenaFightEnemyList(Player.LocalPlayer);
        }
    }
    /// <summary>
    /// Acts only on the confirm button. callBackData[0] is the action type, and for a battle
    /// purchase callBackData[1] is the price. When YuanBao is short, a VIP tip opens for the next
    /// VIP level with the shortfall. Example: price 50 with 30 held gives a shortfall of 20.
    /// </summary>
    private void OnConfirmCallBack(int action, ArrayList callBackData = null)
    {
        if (action == (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm)
        {
            int actionType = (int)callBackData[0];
            if (actionType == (int)ActionType.TYPE_BuyArenaBattleNumber)
            {
                int useYuanbao = (int)callBackData[1];
                if (Player.LocalPlayer.Property.YuanBao.Value < useYuanbao)
                {
                    int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel+1;
                    AllWndInstance.Instance.PvpWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, useYuanbao - (int)Player.LocalPlayer.Property.YuanBao.Value);
                    return;
                }
                PlayerCellInvoker.BuyArenaCount(Player.LocalPlayer);
            }
            else if (actionType == (int)ActionType.TYPE_ClearCD)
            {
                if (Player.LocalPlayer.Property.YuanBao.Value < ConstValue.ClearCDFee.Value)
                {
                    int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel+1;
                    AllWndInstance.Instance.PvpWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, ConstValue.ClearCDFee.Value - (int)Player.LocalPlayer.Property.YuanBao.Value);
                    return;
                }
                PlayerCellInvoker.ClearArenaCD(Player.LocalPlayer);
            }
        }
    }

    private void _OpenRuleView(GameObject go)
    {
        _ruleComponent.gameObject.SetActive(true);
        _ruleComponent.RefreshData();
        // Puts the bottom bar one depth above this window's panel while the rule view is open.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(this._GetController().WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    private void _ArenaStoreBtnOnClick(GameObject go)
    {
        // The shop type is set before switching so the store opens on the arena tab.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_AREAN;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);

        
    }

    /// <summary>
    /// This runs in three cases. First, if purchases are used up for this VIP level, the handler
    /// looks for the first VIP row in table order with a higher ID and a larger cap; with none, it
    /// shows text 347, otherwise a VIP tip for that level. Second, if remaining battles already
    /// reach the maximum, it shows text 346. Otherwise, it asks for confirmation.
    /// </summary>
    private void _BuyArenaNumBtnOnclick(GameObject go)
    {
       

        VipRewardStruct struckVip = AllWndInstance.Instance.VIPWndInstance.GetPlayerVIP();

        if (Player.LocalPlayer.Property.ArenaBuyCount >= struckVip.BuyArenaFightMax)
        {
            int upLevel = -1;
            int curVipMaxBuyCount = GetMaxBuyCount((int)Player.LocalPlayer.Property.VIPLevel);
            foreach (VipRewardStruct vip in ViSealedDB<VipRewardStruct>.Datas)
            {
                int tempVipMaxBuyCount = GetMaxBuyCount(vip.ID);
                if (vip.ID > Player.LocalPlayer.Property.VIPLevel && tempVipMaxBuyCount > curVipMaxBuyCount)
                {
                    upLevel = vip.ID;
                    break;
                }
            }
            if (upLevel == -1)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(347).Name);
                return;
            }

            AllWndInstance.Instance.PvpWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, upLevel);
        }
        else if (LocalPlayerControler.Instance.PlayerLeftPVPBattleCount() >= ConstValue.ArenaBattleMaxCount.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(346).Name);
        }
        else
        {
            ShowArenaBuyCount();
        }

    }

    /// <summary>
    /// The price comes from the current purchase count, so each further purchase may cost
    /// differently. The message shows the price and the purchases left; for example, a cap of 5
    /// after 2 buys leaves 3. The payload is [TYPE_BuyArenaBattleNumber, price].
    /// </summary>
    public void ShowArenaBuyCount()
    {
        VipRewardStruct struckVip = AllWndInstance.Instance.VIPWndInstance.GetPlayerVIP();

        ArrayList list = new ArrayList();

        list.Add((int)ActionType.TYPE_BuyArenaBattleNumber);

        CostItemStruct tempCostItemStruct = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.ArenaBuyCount.Value);
        int arenaBuyCount = tempCostItemStruct.ArenaBuyCost;

        list.Add(arenaBuyCount);

        string buyCountConfirm = string.Format(_GetTextName(583), arenaBuyCount, struckVip.BuyArenaFightMax - (int)Player.LocalPlayer.Property.ArenaBuyCount);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), buyCountConfirm, 3, OnConfirmCallBack, list);
    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Goes back through the parent controller rather than closing this panel directly.
        _GetController().GetParent().Back();
    }

    private void _AdjustBtnOnClick(GameObject go)
    {

        // The formation window is given the arena-defence type and config before it is shown.
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_ARENA_DEFFEND, ConstValue.ArenaSpaceDefenceConfigID.Value);
        AllWndInstance.Instance.PvpWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    private void _RewardBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.PvpWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_PVPREWARD);
    }


    private void _RankingBtnOnClick(GameObject go)
    {
        // Unlike the other handlers, this one switches to the child first and then sets its data.
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RANK);
        AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ARENA, 0);
    }

    private void _SetRankingLabel()
    {
    }

    private void _SetPowerLabel()
    {
        // Caches the total fight power of the defence lineup in _totalPower.
        _totalPower = LocalPlayerControler.Instance.CalculateBattleQueueTotalFight(ConstValue.ArenaSpaceDefenceConfigID.Value);
    }



    private void _OnArenaBattleTimeUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Only logs the new battle time; it does not refresh anything.
        Debug.LogWarning(Player.LocalPlayer.Property.ArenaBattleTime.Value);
    }

    private void _RefreshCoolTime()
    {
        // Zero remaining time shows UI text 1596 instead of a countdown; the value is also cached
        // in subTime for RefreshCDTime.
        int timeUpSeconds = 0;
        LocalPlayerControler.GetArenaCDTime(out timeUpSeconds);
        subTime = timeUpSeconds;
        _timeValueLabel.text = subTime == 0 ? ActivityHelper.GetStrFromUITextStruct(1596) : _GetSubTime(subTime);
    }

    private string _GetSubTime(int subTime)
    {
        // The value is divided by 100 before formatting; for example, 12000 is passed on as 120.
        subTime /= 100;
        return CommonTimerText.GetMinitAndSecod(subTime);
    }

    private void _SetSurplusNumLabel()
    {
        // Shows remaining battles over the maximum, for example "3/5".
        _surplusNumLabel.text = string.Format("{0}/{1}", LocalPlayerControler.Instance.PlayerLeftPVPBattleCount(), ConstValue.ArenaBattleMaxCount.Value);
    }

    /// <summary>
    /// A change in purchase count only alters the remaining-battle label.
    /// </summary>
    private void _ArenaBuyCountUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        _SetSurplusNumLabel();
    }

    /// <summary>
    /// Timer tick that refreshes the cooldown and then schedules itself again, so it repeats every
    /// second until the node is detached.
    /// </summary>
    private void OnStartTime(ViTimeNodeInterface node)
    {
        _RefreshCoolTime();
        _RefleshCDTimes();
    }
    void _RefleshCDTimes()
    {
        ViTimerInstance.SetTime(_tipTimerNode, 1f, this.OnStartTime);
    }

    /// <summary>
    /// Reads BuyArenaFightMax from the VIP table row whose ID equals the given level.
    /// </summary>
    int GetMaxBuyCount(int vipLevel)
    {
        VipRewardStruct struckVip =ViSealedDB<VipRewardStruct>.Data(vipLevel);
        int maxBuyCount = struckVip.BuyArenaFightMax;
       
        
        return maxBuyCount;
    }

}
