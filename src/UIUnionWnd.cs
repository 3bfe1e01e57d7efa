/*
 * Drives the union (faction) window: player actions call Request methods that check local limits,
 * send a request through PlayerCellInvoker and record the pending operation in
 * CurUnionRequestType. Server replies arrive through the OnRespone methods.
 * OnResponePlayerFactionOk reads the recorded type to choose a tip and a follow-up fetch, then
 * resets it to None. OnResponePlayerFactionOfPlayerID is the central refresh: it sets
 * localProperty, hasUnion and position, runs any one-shot callbacks, and then either rebuilds the
 * window through comp or, when the window is not built, only updates the main-city red dot.
 * Because the pending type is a single field, it must be set for each request before the server's
 * acknowledgement is handled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The window controller and the store for union state, read by other windows through
/// AllWndInstance. comp is null until AddReference has run, and most refresh paths check it so that
/// replies still update state while the window is closed.
/// </summary>
public class UIUnionWnd : ViewController
{
    public enum GameUnionTypeEnum
    {
        Game_Union_TYPE_Union = 0,
        Game_Union_TYPE_Member = 1,
        Game_Union_TYPE_Invite = 2,
        Game_Union_TYPE_Apply = 3,
        Game_Union_Type_SearchUnion = 4,
    }

    /// <summary>
    /// Each request records one of these values in CurUnionRequestType, so the generic success
    /// reply can tell which operation succeeded. None means no operation is pending.
    /// </summary>
    public enum RequestUnionTypeEnum
    {
        None = -1,
        OneKeyJoinUnion = 0,
        AgreeJoinUnion = 1,
        RefuseJoinUnion = 2,
        RequestEnterUnion = 3,
        SetNeedAllowEnterUnion = 4,
        SetMember_Ordinary = 5,
        SetMember_Senior = 6,
        KickMember = 7,
        QuitUnion = 8,
        DissmissUnion = 9,
        SetUnionBulletin = 10,
        CreatUnion = 11,
        ResetUnionMaster = 12,
        InvitePlayerEnterUnion = 13,
        AgreeUnionInvite = 14,
        RefuseUnionInvite = 15,
        UnionLobby = 16,
        //军团副本
        UnionCopyTactivalEditor = 17,//战略编辑
        UnionCopyPrepareFactionSpace = 18,//准备据点
        UnionCopyLeavePrepareFactionSpace = 19,//离开准备据点
        UnionCopySetFactionSpaceEnemies = 20,
    }
    /// <summary>
    /// A single slot, not a queue: a second request sent before the first is acknowledged
    /// overwrites it. OnResponePlayerFactionOk sets it back to None, and the lobby and creation
    /// paths in Open and OnResponePlayerFactionOfPlayerID may also clear it.
    /// </summary>
    public RequestUnionTypeEnum CurUnionRequestType = RequestUnionTypeEnum.None;
    private UIUnionWndComponent _comp;
    /// <summary>
    /// The base constructor always receives -1 as its last argument, whatever luaIndex is passed.
    /// </summary>
    public UIUnionWnd(
        WndModuleDefine.WNDMODULE model,
        string wndName, 
        string prefabName,
        int luaIndex = -1): base(
        model,
        wndName,
        prefabName,
        -1)
    {
    }

    /// <summary>
    /// Stays null until AddReference finds or adds the component. Callers use a null check to tell
    /// whether the window's UI exists.
    /// </summary>
    public UIUnionWndComponent comp
    {
        get
        {
            return _comp;
        }
    }
    /// <summary>
    /// A shared buffer holding the text of the last tip shown. OnResponePlayerFactionOk displays
    /// whatever it holds when its switch falls through without setting a new value.
    /// </summary>
    private string tipString;
    /// <summary>
    /// Filled lazily by IsCanEnterUnion on first use and then cached for the lifetime of the
    /// window.
    /// </summary>
    private LevelLimitStruct unionLimitStruct;
    /// <summary>
    /// Set when a one-key join succeeds. On the next faction refresh this makes the lobby open and
    /// a join tip appear, and the refresh then clears it.
    /// </summary>
    private bool isOneKeyEnter = false;
    public int mRankValue = 0;

    //拥有军团
    private FactionProperty localProperty;
    /// <summary>
    /// Holds the notice text sent with the last set-notice request. The callback registered on
    /// success copies it into localProperty and the UI once the refreshed faction data arrives.
    /// </summary>
    public string CachePublicNoticeContent = string.Empty;
    /// <summary>
    /// Receives the reply to a faction lookup made while _onFactionRequestEnd is set, so lookups
    /// for other players never overwrite localProperty.
    /// </summary>
    private FactionProperty otherProperty;
    /// <summary>
    /// Applications to the local union. OnResponePlayerUnionApplyList replaces this list, and
    /// CheckUnionTips reads it for officers.
    /// </summary>
    public List<FactionApplyProperty> localUnionApplyList = new List<FactionApplyProperty>();
    public List<FactionRankProperty> mFindFactionPropertyList = new List<FactionRankProperty>();
    /// <summary>
    /// The local player's own pending applications, taken from the union-list reply. Its Count is
    /// checked against FactionApplyCountMax before any new join request is sent.
    /// </summary>
    public List<FactionApplyProperty> mFactionRequestPropertyList = new List<FactionApplyProperty>();
    public List<FactionRankProperty> mRankFactionList = new List<FactionRankProperty>();
    public bool hasUnion = false;
    /// <summary>
    /// Only ever cleared, in the closed-window branch of the faction refresh.
    /// </summary>
    public bool IsBeAgreed = false;


    // 主界面进入
    private bool IsMainPanelEnter = false;

    /// <summary>
    /// Set by SendTipsRequest. The next faction reply that finds a union while the window is not
    /// built requests offline gang chat once and then clears it.
    /// </summary>
    public bool IsFirstLogin = false;

    /// <summary>
    /// -1 means not yet known and 0 means no union. Otherwise it is the server's FactionPositon
    /// plus one, so a server value of 0 gives 1 and a server value of 1 gives 2. A master detected
    /// by name is set to 3. Values above 1 see the application list and its red dots.
    /// </summary>
    private int position = -1;
    /// <summary>
    /// True at startup and again after SendTipsRequest. The first apply-list or invite-list reply
    /// consumes it and only lights the main-screen tip, instead of refreshing the window panels.
    /// </summary>
    private bool isLogin = true;

    /// <summary>
    /// A one-shot action run the next time a member list containing the local player arrives. It
    /// runs before position is updated from that list.
    /// </summary>
    private System.Action postionAction;

    // 军团邀请
    public List<PlayerFactionInvite> LocalInviteList;

    /// <summary>
    /// EndIndex and FirstIndex hold the rank range of the last union-list request, which
    /// MoveToNextPage advances.
    /// </summary>
    public int EndIndex = 9;
    /// <summary>
    /// The local player's own entry from the member list. It is used to derive position before the
    /// next member list arrives.
    /// </summary>
    private FactionMemberProperty localMemberProperty;

    public int FirstIndex = 0;
    public List<FactionMemberProperty> mFactionMemberPropertyList = new List<FactionMemberProperty>();

    //行会请求返回客户端处理
    private UIDelegate.Dele _onFactionRequestEnd;
    /// <summary>
    /// Invoked once and cleared, but only by a faction reply that finds the player in a union while
    /// the window is built. Otherwise it waits for a later reply.
    /// </summary>
    private UIDelegate.Dele _onFactionRequestEndForHasUnion;
    /// <summary>
    /// Re-applies the cached union state when the window opens. Members get the lobby or info
    /// panels; players without a union get the join panels and fresh lists.
    /// </summary>
    public override void Open()
    {
        // Destroys the resident battle-result and sport-settlement windows before the base open.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
        base.Open();
        // Cleared so that notice text from an earlier session is not applied by a later notice
        // callback.
        CachePublicNoticeContent = string.Empty;
        if (comp != null)
        {
            if (hasUnion == true)
            {
                // These three states mean the player has just entered a union through the lobby
                // button, by creating one, or by one-key join, so the lobby must be shown.
                if (CurUnionRequestType == RequestUnionTypeEnum.UnionLobby ||
                    CurUnionRequestType == RequestUnionTypeEnum.CreatUnion ||
                    isOneKeyEnter == true)
                {
                    // A notice typed during creation is sent now. PlayerRequestSetUnionNotice
                    // changes CurUnionRequestType to SetUnionBulletin, so that its acknowledgement
                    // updates the UI. Every other case just clears the pending type.
                    if (CurUnionRequestType == RequestUnionTypeEnum.CreatUnion &&
                        comp.UnionTitlePanelMgr.publicNoticeInput != null && 
                        !string.IsNullOrEmpty(comp.UnionTitlePanelMgr.publicNoticeInput.value))
                    {
                        CachePublicNoticeContent = comp.UnionTitlePanelMgr.publicNoticeInput.value;
                        PlayerRequestSetUnionNotice(comp.UnionTitlePanelMgr.publicNoticeInput.value);
                    }
                    else
                    {
                        CurUnionRequestType = RequestUnionTypeEnum.None;
                    }

                    // Any known membership rank qualifies, since position is above zero for every
                    // member.
                    if (position > 0)
                    {
                        comp.UnionLobbyMgr.ShowPanel();
                    }
                    isOneKeyEnter = false;
                }

                // The currency bar, showing money, gold and faction money, is only opened while
                // the lobby object is active in the hierarchy.
                if (comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == true)
                {
                    List<VirtualItemID> VirtualItemIDList = new List<VirtualItemID>();
                    VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
                    VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
                    VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
                    AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 52007, VirtualItemIDList);
                }
            }
            else
            {
                AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 0, null);
                comp.UnionBasePanel.SetActive(true);
                comp.UnionLobbyMgr.HidePanel();
                // Requests ranks 0 to 300, which also sets FirstIndex to 0 and EndIndex to 300 for
                // paging.
                PlayerRequestUnionList(0, 300);
                PlayerRequestUnionInviteList();
                comp.UnionTitlePanelMgr.isEnterUnion = false;
                comp.UnionTitlePanelMgr.ShowPanel();
                AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(191).Name);
            }

            comp.RefreshTabBtns();
            comp.Refresh_UnionInfoPanel(localProperty);

            // The technology window refreshes its donation progress only if its component already
            // exists.
            UIUnionTechnologyWndComponent currWndComponent = AllWndInstance.Instance.UIUnionTechWndInstance.Comp;
            if (currWndComponent != null)
            {
                AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowParticle = true;
                currWndComponent.TechTreeMgr.RefreshFactionDonateProgress();
            }            
        }
    }

    /// <summary>
    /// 主界面进入军团界面 内部使用
    /// </summary>
    public void UseMainPanelEnter()
    {
        // IsMainPanelEnter makes the faction reply open the union window and then clear the flag.
        // UnionLobby makes that reply show the lobby. If IsCanEnterUnion is false, no request is
        // sent and both values stay set until a later reply.
        IsMainPanelEnter = true;
        CurUnionRequestType = RequestUnionTypeEnum.UnionLobby;
        RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
    }

    public override void Close()
    {
        // The bottom bar is closed before the base close, which pairs with the OpenBottomWnd calls
        // made in Open and Show.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The component is looked up on the "Anchors" child and added there if it is missing, then
        // registered as a sub panel so that the base window manages it.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionWndComponent>();
        if (null == _comp)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void DeleteReference()
    {
        base.DeleteReference();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    /// <summary>
    /// Opens the currency bar and re-requests the faction data on every show. The panel refresh
    /// depends on whether the lobby is currently active.
    /// </summary>
    public override void Show()
    {
        base.Show();
        List<VirtualItemID> VirtualItemIDList = new List<VirtualItemID>();
        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 0, VirtualItemIDList);
        RequestUnionsConfigByPlayerID(Player.LocalPlayerID);

        if (comp != null && comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == true)
        {
            comp.UnionLobbyMgr.CheckTipsRedPoint();
            comp.UnionLobbyMgr.RefreshMemberCount();
            AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(52007).Name);
        }
        else if (comp != null && comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == false)
        {
            comp.RefreshTabBtns();
            comp.Refresh_UnionInfoPanel(localProperty);
            AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(191).Name);
        }
    }

    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        if (type == WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
            return;
    }
     
    /// <summary>
    /// Back handler for the bottom bar. For members who are already in the lobby, it runs the
    /// component's back button. For members in another panel, it returns to the lobby first.
    /// Players without a union go straight to the back button.
    /// </summary>
    private void _OnCloseCallBack()
    {
        if (comp != null)
        {
            if (UnionPosition > 0)
            {
                if (comp.UnionLobbyMgr.IsEnterLobby == true)
                {
                    _comp._BackBtnOnClick(null);
                }
                else
                {
                    comp.UnionLobbyMgr.ShowPanel();
                }
            }
            else
            {
                _comp._BackBtnOnClick(null);
            }
        }
    }

    /// <summary>
    /// Waits 0.4 seconds and then plays the Anchors tweens. The null checks are there because the
    /// window may have been destroyed during the wait.
    /// </summary>
    System.Collections.IEnumerator delayDoEnterAni()
    {
        yield return new UnityEngine.WaitForSeconds(0.4f);
        if (null != WndRootGameobject && null != WndRootGameobject.transform.Find("Anchors"))
        {
            ActiveTweens _activeTweens = WndRootGameobject.transform.Find("Anchors").GetComponent<ActiveTweens>();
            if (null != _activeTweens)
            {
                _activeTweens.PlayTween(true);
            }
        }
    }

    public override void OnReconnectHandle()
    {
        base.OnReconnectHandle();
        // After a reconnect the faction data is fetched again, because state cached before the
        // disconnect may be out of date.
        RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
    }

    #region 玩家请求公会

    /// <summary>
    /// Validates in this order: quit cooldown, empty name, more than six characters, enough
    /// YuanBao, word filter. Only when all pass does it mark CreatUnion and send the create
    /// request. For example, a seven-character name stops at the length check. A cost of 500 with a
    /// YuanBao balance of 300 opens the VIP tip with a shortfall of 200.
    /// </summary>
    public void RequestCreateUnion(string unionName)
    {
        string remainTimeTips = string.Empty;
        if (CanNotJoinIntoUnion(ref remainTimeTips) == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            tipString = string.Format(ViSealedDB<UITextStruct>.Data(51535).Name, remainTimeTips);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
        else
        {
            // unionName must not be null, because Equals is called on it.
            if (unionName.Equals(string.Empty))
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                tipString = ViSealedDB<UITextStruct>.Data(106280).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
            }
            else
            {
                // Length counts UTF-16 characters, so each character of the name counts as one
                // whatever the script.
                if (unionName.Length > 6)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    tipString = ViSealedDB<UITextStruct>.Data(106290).Name;
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
                }
                else
                {
                    long needGold = ConstValue.FactionCreateCost.Value;
                    if (Player.LocalPlayer.Property.YuanBao < needGold)
                    {
                        // The VIP tip receives the next VIP level and the exact missing amount,
                        // needGold minus the current YuanBao.
                        int nextVipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                        AllWndInstance.Instance.UIUnionWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, nextVipLevel, (int)(needGold - Player.LocalPlayer.Property.YuanBao));
                        if (comp != null)
                        {
                            comp.HideCreateUnion();
                        }                      
                    }
                    else
                    {
                        if (WordFilterInstance.Instance.IsFiltered(unionName))
                        {
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            tipString = ViSealedDB<UITextStruct>.Data(106310).Name;
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
                        }
                        else
                        {
                            CurUnionRequestType = RequestUnionTypeEnum.CreatUnion;
                            PlayerCellInvoker.PlayerRequestCreateFaction(Player.LocalPlayer, unionName);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only sent when the player meets the union level limit. Otherwise the request is silently
    /// skipped and no reply will arrive.
    /// </summary>
    public void RequestUnionsConfigByPlayerID(ulong playerID)
    {
        if (IsCanEnterUnion == true)
        {
            PlayerCellInvoker.PlayerRequestFactionOfPlayerID(Player.LocalPlayer, playerID);
        }
    }

    public void RequestJoinUnionByUnionID(ulong unionID)
    {
        // Players who are already in a union cannot apply, and the call does nothing for them.
        if (hasUnion == false)
        {
            string remainTimeTips = string.Empty;
            if (CanNotJoinIntoUnion(ref remainTimeTips) == true)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                tipString = string.Format(ViSealedDB<UITextStruct>.Data(51535).Name, remainTimeTips);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
            }
            else
            {
                // The count of applications already pending comes from the last union-list reply.
                // Reaching FactionApplyCountMax blocks the request with a tip that shows the cap.
                if (mFactionRequestPropertyList.Count >= ConstValue.FactionApplyCountMax.Value)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    tipString = string.Format(ViSealedDB<UITextStruct>.Data(51536).Name, ConstValue.FactionApplyCountMax.Value);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
                }
                else
                {
                    PlayerCellInvoker.PlayerRequestJoinFaction(Player.LocalPlayer, unionID);
                    // The pending type is recorded after the send. The success reply then shows a
                    // tip and re-fetches the faction.
                    CurUnionRequestType = RequestUnionTypeEnum.RequestEnterUnion;
                }
            }
        }
    }

    /// <summary>
    /// Returns true while the quit cooldown is still running and fills remainTimeTips with the time
    /// left. The variable minute holds whole hours (leftTime / 3600) and second holds the whole
    /// minutes that remain. For example, an interval of 86400 and 3000 seconds elapsed give
    /// leftTime 83400, minute 23 and second 10. When the cooldown is over, leftTime is zero or
    /// negative and nothing is appended.
    /// </summary>
    private bool CanNotJoinIntoUnion(ref string remainTimeTips)//判断是否在CD时间
    {
        long leftTime = 0;
        // Both timestamps are divided by 100 so that they are compared in seconds.
        long lastQuitUnionTime = Player.LocalPlayer.Property.LastFactionQuitTime.Value / 100;//单位为秒
        long currTime = (long)(ViTimerInstance.ServerTime / 100);//单位为秒
        leftTime = ConstValue.FactionQuitInterval.Value -  (currTime - lastQuitUnionTime);
        long minute = leftTime / 60 / 60;
        long second = (leftTime - minute * 60 * 60) / 60;

        if (minute > 0)
        {
            remainTimeTips += minute + ViSealedDB<UITextStruct>.GetData(20005).Name;
        }

        if (second > 0 && ((second < 59) || (second == 59 && leftTime == 0)))
        {
            remainTimeTips += second + ViSealedDB<UITextStruct>.GetData(51537).Name;
        }
        else if (second == 59 && leftTime > 0)
        {
            remainTimeTips = (minute + 1) + ViSealedDB<UITextStruct>.GetData(20005).Name;
        }
        if (minute < 0 && second < 0 && leftTime > 0)
        {
            remainTimeTips += leftTime + ViSealedDB<UITextStruct>.GetData(101770).Name;
        }

        // The result depends only on elapsed time against the interval. The tip text is built on
        // every call but used only by callers that get true.
        if (currTime - lastQuitUnionTime < ConstValue.FactionQuitInterval.Value)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// localProperty must already be loaded, since it is dereferenced. A FactionID of 0 means no
    /// union, and in that case nothing is sent.
    /// </summary>
    public void RequestSetOneKeyJoinUnion(byte AutoAgree)
    {
        if (localProperty.FactionID != 0uL)
        {
            CurUnionRequestType = RequestUnionTypeEnum.SetNeedAllowEnterUnion;
            PlayerCellInvoker.PlayerRequestSetFactionAutoAgree(Player.LocalPlayer, localProperty.FactionID, AutoAgree);
        }
    }

    /// <summary>
    /// Checks the same cooldown and application cap as joining a specific union, then lets the
    /// server pick the union.
    /// </summary>
    public void RequestOneKeyJoinUnion()
    {
        string remainTimeTips = string.Empty;
        if (CanNotJoinIntoUnion(ref remainTimeTips) == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            tipString = string.Format(ViSealedDB<UITextStruct>.Data(51535).Name, remainTimeTips);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
        else
        {
            if (mFactionRequestPropertyList.Count >= ConstValue.FactionApplyCountMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                tipString = string.Format(ViSealedDB<UITextStruct>.Data(51536).Name, ConstValue.FactionApplyCountMax.Value);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
            }
            else
            {
                CurUnionRequestType = RequestUnionTypeEnum.OneKeyJoinUnion;
                PlayerCellInvoker.PlayerRequestOneKeyJoinFaction(Player.LocalPlayer);
            }
        }
    }

    /// <summary>
    /// keyword must not be null. An empty keyword shows a tip instead of searching.
    /// </summary>
    public void RequestFindUnionByKey(string keyword)
    {
        if (keyword.Equals(string.Empty))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            tipString = ViSealedDB<UITextStruct>.Data(106320).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestFindFaction(Player.LocalPlayer, keyword);
        }
    }

    public void PlayerRequestDismissFaction()
    {
        PlayerCellInvoker.PlayerRequestDismissFaction(Player.LocalPlayer);
        CurUnionRequestType = RequestUnionTypeEnum.DissmissUnion;
    }

    public void PlayerRequestSetUnionAutoAgree(bool isAutoAgree)
    {
        // The bool is sent as 1 or 0. Unlike RequestSetOneKeyJoinUnion, there is no check that
        // FactionID is nonzero.
        PlayerCellInvoker.PlayerRequestSetFactionAutoAgree(Player.LocalPlayer, LocalProperty.FactionID, (isAutoAgree == true) ? (byte)1 : (byte)0);
        CurUnionRequestType = RequestUnionTypeEnum.SetNeedAllowEnterUnion;
    }

    /// <summary>
    /// The requested range is stored so that MoveToNextPage can continue from it.
    /// </summary>
    public void PlayerRequestUnionList(int minRank, int maxRank)
    {
        PlayerCellInvoker.PlayerRequestFactionList(Player.LocalPlayer, minRank, maxRank);
        FirstIndex = minRank;
        EndIndex = maxRank;
    }

    public void PlayerRequestRefuseJoinUnion(ulong PlayerID)
    {
        CurUnionRequestType = RequestUnionTypeEnum.RefuseJoinUnion;
        PlayerCellInvoker.PlayerRequestRefuseJoinFaction(Player.LocalPlayer, PlayerID);
    }

    public void PlayerRequestAgreeJoinUnion(ulong playerID)
    {
        CurUnionRequestType = RequestUnionTypeEnum.AgreeJoinUnion;
        PlayerCellInvoker.PlayerRequestAgreeJoinFaction(Player.LocalPlayer, playerID);
    }

    public void PlayerRequestUnionMemberList(ulong unionID)
    {
        PlayerCellInvoker.PlayerRequestFactionMemberList(Player.LocalPlayer, unionID);
    }

    /// <summary>
    /// Skipped when there is no union, that is, when FactionID is 0. localProperty must be loaded.
    /// </summary>
    public void PlayerRequestFactionApplyList()
    {
        if (localProperty.FactionID != 0uL)
        {
            PlayerCellInvoker.PlayerRequestFactionApplyList(Player.LocalPlayer, localProperty.FactionID);
        }
    }

    public void PlayerRequestSetUnionNotice(string bulletin)
    {
        // Cached before sending so that the success callback can write the same text to
        // localProperty and the UI.
        CachePublicNoticeContent = bulletin;
        PlayerCellInvoker.PlayerRequestSetFactionNotice(Player.LocalPlayer, bulletin);
        CurUnionRequestType = RequestUnionTypeEnum.SetUnionBulletin;
    }

    public void PlayerRequestQuitUnion(ulong unionID)
    {
        PlayerCellInvoker.PlayerRequestQuitFaction(Player.LocalPlayer, unionID);
        CurUnionRequestType = RequestUnionTypeEnum.QuitUnion;
    }

    public void PlayerRequestKickMember(ulong memberID)     //踢出帮会
    {
        // Compared locally against FactionKickMax. At the cap, a tip shows the maximum and no
        // request is sent.
        if (Player.LocalPlayer.Property.FactionKickCount >= ConstValue.FactionKickMax.Value)
        {
            string tipSt = string.Format(ViSealedDB<UITextStruct>.GetData(51534).Name, ConstValue.FactionKickMax.Value);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipSt);
            return;
        }
        PlayerCellInvoker.PlayerRequestKickFaction(Player.LocalPlayer, memberID);
        CurUnionRequestType = RequestUnionTypeEnum.KickMember;
    }

    public void PlayerRequestSetUnionPostion(ulong memberID, byte position)
    {
        PlayerCellInvoker.PlayerRequestSetFactionPostion(Player.LocalPlayer, memberID, position);
        // Position 1 records Senior and 0 records Ordinary. Any other value sends the request but
        // leaves CurUnionRequestType as it was.
        if (position == 1)
        {
            CurUnionRequestType = RequestUnionTypeEnum.SetMember_Senior;
        }
        else if (position == 0)
        {
            CurUnionRequestType = RequestUnionTypeEnum.SetMember_Ordinary;
        }
    }

    public void PlayerRequestResetUnionMaster(ulong playerID)       //请求成为帮主
    {
        PlayerCellInvoker.PlayerRequestResetFactionMaster(Player.LocalPlayer, playerID);
        // Recorded as SetMember_Ordinary, so the acknowledgement shows that tip and re-fetches the
        // member list, rather than running the ResetUnionMaster branch.
        CurUnionRequestType = RequestUnionTypeEnum.SetMember_Ordinary;
    }

    public void PlayerRequestInviteTargetPlayer(ulong playerID)
    {
        PlayerCellInvoker.PlayerRequestInviteTargetPlayer(Player.LocalPlayer, playerID);
        CurUnionRequestType = RequestUnionTypeEnum.InvitePlayerEnterUnion;
    }

    public void PlayerRequestAgreeFactionInvite(ulong unionID)
    {
        // Accept and refuse use the same server call; the last argument is 1 for accept and 0 for
        // refuse.
        PlayerCellInvoker.PlayerRequestAgreeFactionInvite(Player.LocalPlayer, unionID, 1);
        CurUnionRequestType = RequestUnionTypeEnum.AgreeUnionInvite;
    }

    public void PlayerRequestRefuseFactionInvite(ulong unionID)
    {
        PlayerCellInvoker.PlayerRequestAgreeFactionInvite(Player.LocalPlayer, unionID, 0);
        CurUnionRequestType = RequestUnionTypeEnum.RefuseUnionInvite;
    }

    public void PlayerRequestUnionInviteList()
    {
        PlayerCellInvoker.PlayerRequestFactionInviteList(Player.LocalPlayer);
    }

    #endregion
    #region 响应服务器公会消息

    /// <summary>
    /// The login path: it re-arms IsFirstLogin and isLogin so that the following replies light the
    /// main-screen tips and fetch offline gang chat, then fetches the faction.
    /// </summary>
    public void SendTipsRequest()
    {
        if (IsCanEnterUnion == true)
        {
            IsFirstLogin = true;
            isLogin = true;
            RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
        }
    }

    /// <summary>
    /// Finds the first LevelLimitStruct whose type is Legion and caches it. That row must exist, or
    /// the return line dereferences null. The result is true only when iNeedLevel is positive and
    /// no higher than the player's level. For example, a requirement of 20 at level 25 gives true,
    /// and a requirement of 0 gives false.
    /// </summary>
    public bool IsCanEnterUnion
    {
        get
        {
            if (unionLimitStruct == null)
            {
                LevelLimitStruct _unionLimitStruct = null;
                for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
                {
                    LevelLimitStruct levelLimitStruct = ViSealedDB<LevelLimitStruct>.Datas[i];
                    if (levelLimitStruct.kLimitType.Value == (int)LevelLimitFunctionEnum.Legion)
                    {
                        _unionLimitStruct = levelLimitStruct;
                        break;
                    }
                }
                unionLimitStruct = _unionLimitStruct;
            }
            return !(unionLimitStruct.iNeedLevel <= 0 || unionLimitStruct.iNeedLevel > Player.LocalPlayer.Property.Level.Value);
        }
    }

    public bool UnionAllSystemRedDotTipsCheck()
    {
        // Evaluated left to right with short-circuiting, so later windows are not checked once one
        // reports a red dot.
        return AllWndInstance.Instance.UIUnionWndInstance.CheckUnionTips()
            || AllWndInstance.Instance.UIUnionCasinoWndInstance.CheckReaminResetCount()
            || AllWndInstance.Instance.UIUnionTechWndInstance.CheckUnionTechRedDot()
            || AllWndInstance.Instance.UIUnionCopyWndInstance.RedDotRefresh();
    }

    /// <summary>
    /// Players without a union (position 0) are alerted by pending invites. Officers (position
    /// above 1) are alerted by pending applications. Ordinary members and an unknown position get
    /// false.
    /// </summary>
    public bool CheckUnionTips()
    {
        if (position == 0)
        {
            if (LocalInviteList != null && LocalInviteList.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (position > 1)
        {
            if (localUnionApplyList != null && localUnionApplyList.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public void OnResponePlayerFactionOk()
    {
        // Branches on the recorded operation to set the tip and the follow-up fetch. The three
        // union-copy branches return early: they reset the type themselves and show no tip.
        switch (CurUnionRequestType)
        {
            case RequestUnionTypeEnum.None:
                {
                    break;
                }
            case RequestUnionTypeEnum.OneKeyJoinUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106330).Name;
                    isOneKeyEnter = true;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                    break;
                }
            case RequestUnionTypeEnum.AgreeJoinUnion:
                {
                    if (comp != null)
                    {
                        comp.ClearGrids();
                    }
                    tipString = ViSealedDB<UITextStruct>.Data(106340).Name;
                    PlayerRequestFactionApplyList();
                    // The member count is bumped locally right away, while the application list is
                    // re-fetched.
                    localProperty.MemberCount++;
                    break;
                }
            case RequestUnionTypeEnum.RefuseJoinUnion:
                {
                    if (comp != null)
                    {
                        comp.ClearGrids();
                    }
                    tipString = ViSealedDB<UITextStruct>.Data(106350).Name;
                    PlayerRequestFactionApplyList();
                    break;
                }
            case RequestUnionTypeEnum.RequestEnterUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106360).Name;
                    // The callback is registered before the fetch. When the refreshed faction
                    // shows that the player now belongs to a union as a member, the lobby opens.
                    SetFactionRequestEndForHasUnion(delegate()
                    {
                        if (hasUnion == true && position > 0)
                        {
                            comp.UnionLobbyMgr.ShowPanel();
                        }
                    });
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                    if (comp != null)
                    {
                        // Moves the window's pending tab selection back to the union request tab.
                        comp.SetPrepareTabTypeUseInRequestUnion();
                    }
                    break;
                }
            case RequestUnionTypeEnum.SetNeedAllowEnterUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106370).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID); break;
                }
            case RequestUnionTypeEnum.SetMember_Ordinary:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106380).Name;
                    // Position changes and kicks are followed by a member-list fetch. That reply
                    // also updates position for the local player.
                    PlayerRequestUnionMemberList(LocalProperty.FactionID); break;
                }
            case RequestUnionTypeEnum.SetMember_Senior:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106390).Name;
                    PlayerRequestUnionMemberList(LocalProperty.FactionID); break;
                }
            case RequestUnionTypeEnum.KickMember:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106400).Name;
                    PlayerRequestUnionMemberList(LocalProperty.FactionID); break;
                }
            case RequestUnionTypeEnum.QuitUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106410).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID); break;
                }
            case RequestUnionTypeEnum.DissmissUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106420).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID); break;
                }
            case RequestUnionTypeEnum.SetUnionBulletin:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106430).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                    SetFactionRequestEndForHasUnion(delegate()
                        {
                            // Runs on the next faction reply that finds a union. It copies the
                            // cached notice into localProperty, the info label and the lobby
                            // input. When the notice is empty, the input's default text is set
                            // first.
                            if (hasUnion == true && position > 0 && comp != null)
                            {
                                UIUnionInfoComponent unionInfoComponent = comp.InfoPanel.GetComponent<UIUnionInfoComponent>();
                                localProperty.NoticeMessage = CachePublicNoticeContent;
                                unionInfoComponent.lblBulletin.text = CachePublicNoticeContent;
                                if (string.IsNullOrEmpty(CachePublicNoticeContent))
                                {
                                    comp.UnionLobbyMgr.UnionPublicNoticeInput.defaultText = ViSealedDB<UITextStruct>.Data(52000).Name;
                                }
                                comp.UnionLobbyMgr.UnionPublicNoticeInput.value = CachePublicNoticeContent;
                            }
                        });
                    break;
                }
            case RequestUnionTypeEnum.ResetUnionMaster:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106440).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                    break;
                }
            case RequestUnionTypeEnum.InvitePlayerEnterUnion:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106450).Name;
                    break;
                }
            case RequestUnionTypeEnum.AgreeUnionInvite:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106460).Name;
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
                    break;
                }
            case RequestUnionTypeEnum.RefuseUnionInvite:
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106470).Name;
                    // After refusing, the invite list is fetched again so that the refused invite
                    // disappears from the panel.
                    PlayerRequestUnionInviteList();
                    break;
                }
            case RequestUnionTypeEnum.UnionCopyTactivalEditor:
                {
                    AllWndInstance.Instance.UIUnionCopyWndInstance.ResponePlayerFactionTactivalEditorOk();
                    tipString = ViSealedDB<UITextStruct>.GetData(51538).Name;
                    break;
                }
            case RequestUnionTypeEnum.UnionCopyPrepareFactionSpace:
                {
                    AllWndInstance.Instance.UIUnionCopyWndInstance.ResponsePrepareFactionSpaceOk();
                    CurUnionRequestType = RequestUnionTypeEnum.None;
                    // Returns before the common tail, so no tip is shown for preparing the faction
                    // space.
                    return;
                }
            case RequestUnionTypeEnum.UnionCopyLeavePrepareFactionSpace:
                {
                    CurUnionRequestType = RequestUnionTypeEnum.None;
                    return;
                }
            case RequestUnionTypeEnum.UnionCopySetFactionSpaceEnemies:
                {
                    AllWndInstance.Instance.UIUnionCopyWndInstance.TestResult();
                    CurUnionRequestType = RequestUnionTypeEnum.None;
                    return;
                }
            // Reached by values that have no case here, such as CreatUnion and UnionLobby. These
            // re-fetch the faction, and the tail then shows whatever tipString already holds.
            default: 
                {
                    RequestUnionsConfigByPlayerID(Player.LocalPlayerID); 
                    break;
                }
        }
        // The tip window is activated before ShowMessage is called. Every request path in this
        // class follows this same pairing.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        CurUnionRequestType = RequestUnionTypeEnum.None;
    }
    /// <summary>
    /// Set from outside through SetUnionCopyTactivalEditor, and overwritten from StragegyNotice on
    /// every faction refresh that finds a union.
    /// </summary>
    public string UnionCopyTactivalEditorStr { get; private set; }
    public void SetUnionCopyTactivalEditor(string theText)
    {
        UnionCopyTactivalEditorStr = theText;
    }

    /// <summary>
    /// The first reply after login only lights the main-screen tip for officers. Later replies
    /// refresh the lobby red point, the request tab or its tip, depending on what is visible.
    /// </summary>
    public void OnResponePlayerUnionApplyList(List<FactionApplyProperty> FactionApplyPropertyList)
    {
        localUnionApplyList = FactionApplyPropertyList;
        if (isLogin == true)
        {
            isLogin = false;
            if (UnionPosition >= 2 &&
                localUnionApplyList.Count > 0 &&
                AllWndInstance.Instance.MainWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.SetBangPaiTip(true);
            }
        }
        else
        {
            // While the lobby is open, only its red point is refreshed, and the tab panels are
            // left alone.
            if (comp != null && comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == true)
            {
                comp.UnionLobbyMgr.CheckTipsRedPoint(); return;
            }
            if (FactionApplyPropertyList.Count <= 0)
            {
                // With an empty list, SetTabBtnTip receives false and clears the tab tip. If the
                // request tab is selected, a tip says there are no applications instead.
                if (comp != null && comp.PrepareSelectedType != UIUnionWndComponent.TabBtnType.REQUEST)
                {
                    if (UnionPosition >= 2)
                    {
                        comp.SetTabBtnTip(UIUnionWndComponent.TabBtnType.REQUEST, localUnionApplyList.Count > 0);
                    }
                }
                else if (comp != null && comp.PrepareSelectedType == UIUnionWndComponent.TabBtnType.REQUEST)
                {
                    string tipSt = ViSealedDB<UITextStruct>.GetData(51800).Name;
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipSt);
                }
            }
            else
            {
                if (comp != null)
                {
                    // The request tab is selected and filled only when no tab or the request tab
                    // is pending, so a tab the player chose is not switched.
                    if (comp.PrepareSelectedType == UIUnionWndComponent.TabBtnType.None ||
                        comp.PrepareSelectedType == UIUnionWndComponent.TabBtnType.REQUEST)
                    {
                        comp.SetPrepareTabTypeUseInApplyUnionList();
                        comp.Refresh_RequestListPanel(FactionApplyPropertyList);
                    }
                    if (UnionPosition >= 2)
                    {
                        comp.SetTabBtnTip(UIUnionWndComponent.TabBtnType.REQUEST, localUnionApplyList.Count > 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reaches comp through the global window instance without a null check, so that instance's
    /// component must exist. If a union item is waiting for its application result, only that item
    /// is marked and cleared, and the list is not rebuilt.
    /// </summary>
    public void OnResponePlayerFactionList(List<FactionRankProperty> FactionPropertyList, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        mFindFactionPropertyList = FactionPropertyList;//请求工会列表
        mFactionRequestPropertyList = FactionApplyPropertyList;//申请列表
        if (AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem != null)
        {
            AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem.ShowIsRequested();
            AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem = null;
        }
        else if (comp != null)
        {
            comp.Refresh_UnionListPanel(FactionPropertyList, FactionApplyPropertyList);
        }
    }

    /// <summary>
    /// Only stores the rank and the list. No UI is refreshed here.
    /// </summary>
    public void OnResponePlayerFactionRankList(int iRankValue, List<FactionRankProperty> FactionPropertyList)
    {
        mRankValue = iRankValue;
        mRankFactionList = FactionPropertyList;//请求工会列表
    }

    public void OnResponePlayerFindFaction(List<FactionProperty> list)
    {
        // list must not be null. An empty result shows a not-found tip; otherwise the search panel
        // is filled, with the player's pending applications passed in to mark unions already
        // applied to.
        if (list.Count==0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            tipString = ViSealedDB<UITextStruct>.Data(106480).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
        else 
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            tipString = ViSealedDB<UITextStruct>.Data(106490).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);        
            if (comp != null)
	        {
                comp.Refresh_SearchUnionListPanel(list, mFactionRequestPropertyList);
	        }
        }
    }

    public FactionProperty LocalProperty
    {
        get { return localProperty; }
    }

    /// <summary>
    /// The local player's faction, or null when the player has none.
    /// </summary>
    public FactionProperty GetMyGuild()
    {
        return hasUnion ? localProperty : null;
    }

    public FactionProperty OtherProperty
    {
        get { return otherProperty; }
    }

    /// <summary>
    /// When the account-info window is built, the reply only sets the union name shown there and
    /// returns. Local state and pending callbacks are untouched.
    /// </summary>
    public void OnResponePlayerFactionOfPlayerID(FactionProperty FactionProperty)
    {
        if (AllWndInstance.Instance.UIAccountInfoWndInstance.Comp != null)
        {
            AllWndInstance.Instance.UIAccountInfoWndInstance.Comp.SetUnionName(FactionProperty.FactionName);
            return;
        }

        // With no lookup callback pending, the reply describes the local player.
        if (this._onFactionRequestEnd == null)
        {
            localProperty = FactionProperty;
            // An empty FactionName means no union: position becomes 0 and the member entry is
            // reset to a blank one.
            if (string.IsNullOrEmpty(FactionProperty.FactionName))
            {
                hasUnion = false;
                position = 0;
                localMemberProperty = new FactionMemberProperty();
            }
            else
            {
                hasUnion = true;
                // The member list is requested so that OnResponePlayerUnionMemberList can correct
                // position from the server's FactionPositon.
                PlayerRequestUnionMemberList(FactionProperty.FactionID);
                // The master is detected by comparing names and gets position 3. After a creation,
                // a success tip is shown and auto-agree is set to 1 directly, without changing
                // CurUnionRequestType.
                if (FactionProperty.MasterName == Player.LocalPlayer.Name)
                {
                    position = 3;
                    if (CurUnionRequestType == RequestUnionTypeEnum.CreatUnion)
                    {
                        tipString = ViSealedDB<UITextStruct>.Data(106500).Name;
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
                        PlayerCellInvoker.PlayerRequestSetFactionAutoAgree(Player.LocalPlayer, localProperty.FactionID, 1);
                    }
                }
                else if (localMemberProperty == null || localMemberProperty.FactionID.Equals(0UL))
                {
                    position = 1;
                }
                else
                {
                    position = localMemberProperty.FactionPositon + 1;
                }

                // The branch is empty on purpose so that the lobby, creation and one-key entry
                // paths skip the application fetch. Other refreshes fetch applications for
                // officers only.
                if (CurUnionRequestType == RequestUnionTypeEnum.UnionLobby ||
                    CurUnionRequestType == RequestUnionTypeEnum.CreatUnion ||
                    isOneKeyEnter == true)
                {
                }
                else
                {
                    if (position > 1)
                    {
                        PlayerRequestFactionApplyList();
                    }
                }

                if (isOneKeyEnter == true)
                {
                    tipString = ViSealedDB<UITextStruct>.Data(106510).Name;
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
                }
            }

            // Only a built window is refreshed. The creation panel is always hidden because the
            // reply settles whether the player now has a union.
            if (comp != null)
            {
                comp.UnionTitlePanelMgr.CreateUnionPanel.SetActive(false);
                if (hasUnion == true)
                {
                    if (CurUnionRequestType == RequestUnionTypeEnum.UnionLobby ||
                     CurUnionRequestType == RequestUnionTypeEnum.CreatUnion ||
                     isOneKeyEnter == true)
                    {
                        // Mirrors the entry handling in Open. A notice typed at creation is sent;
                        // otherwise the pending type is cleared.
                        if (CurUnionRequestType == RequestUnionTypeEnum.CreatUnion && comp.UnionTitlePanelMgr.publicNoticeInput != null && !string.IsNullOrEmpty(comp.UnionTitlePanelMgr.publicNoticeInput.value))
                        {
                            CachePublicNoticeContent = comp.UnionTitlePanelMgr.publicNoticeInput.value;
                            AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestSetUnionNotice(comp.UnionTitlePanelMgr.publicNoticeInput.value);
                        }
                        else
                        {
                            CurUnionRequestType = RequestUnionTypeEnum.None;
                        }

                        if (position > 0)
                        {
                            comp.UnionLobbyMgr.ShowPanel();
                        }
                        isOneKeyEnter = false;
                    }

                    if (comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == true ||
                        comp.UnionBasePanel.activeInHierarchy == true)
                    {
                        List<VirtualItemID> VirtualItemIDList = new List<VirtualItemID>();
                        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
                        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
                        VirtualItemIDList.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
                        // The bar title depends on which panel is visible: the lobby or the base
                        // panel.
                        if (comp.UnionLobbyMgr.MyGameObj.activeInHierarchy == true)
                        {
                            AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 52007, VirtualItemIDList);
                        }
                        else
                        {
                            AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1873, VirtualItemIDList);
                        }
                    }

                    //行会信息callback
                    if (_onFactionRequestEndForHasUnion != null)
                    {
                        // Cleared after one call so that the same action cannot run again on a
                        // later refresh.
                        _onFactionRequestEndForHasUnion();
                        _onFactionRequestEndForHasUnion = null;
                    }

                    UnionCopyTactivalEditorStr = FactionProperty.StragegyNotice;

                    // The pending request item is dropped once the player has a union, since the
                    // union list no longer applies.
                    if (AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem != null)
                    {
                        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem = null;
                    }
                }
                else
                {
                    // No union: restore the join view, fetch ranks 0 to 300 and the invites, and
                    // reset the pending tab state to the request tab.
                    AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 0, null);
                    comp.UnionBasePanel.SetActive(true);
                    comp.UnionLobbyMgr.HidePanel();
                    PlayerRequestUnionList(0, 300);
                    PlayerRequestUnionInviteList();
                    comp.UnionTitlePanelMgr.isEnterUnion = false;
                    comp.UnionTitlePanelMgr.ShowPanel();
                    comp.ClearPrepareState();
                    comp.SetPrepareTabTypeUseInRequestUnion();
                    AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(191).Name);
                }

                comp.RefreshTabBtns();
                comp.Refresh_UnionInfoPanel(FactionProperty);

                UIUnionTechnologyWndComponent currWndComponent = AllWndInstance.Instance.UIUnionTechWndInstance.Comp;
                if (currWndComponent != null)
                {
                    AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowParticle = true;
                    currWndComponent.TechTreeMgr.RefreshFactionDonateProgress();
                }
            }
            else
            {
                // With the window closed, only the main-city union button's tip object is updated,
                // using the combined red-dot check of all union windows.
                bool isTips = UnionAllSystemRedDotTipsCheck();
                if (MainCityData.BangPaiBtn != null)
                {
                    MainCityData.BangPaiBtn.transform.Find("Tip").gameObject.SetActive(isTips);
                }

                // At most one offline gang-chat request per login, only for players in a union.
                if (hasUnion == true && IsFirstLogin == true)
                {
                    PlayerCellInvoker.PlayerRequestOfflineChatMessage(Player.LocalPlayer, (byte)ChatChannelTypeEnum.CHAT_CHANNEL_GANG);
                    IsFirstLogin = false;
                }
                else if (hasUnion == true && IsBeAgreed == true)
                {
                    IsBeAgreed = false;
                }
            }

            if (IsMainPanelEnter == true)
            {
                // Opens the union window only now, after the faction data has arrived, for entries
                // made from the main panel.
                AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_UNION, 1);
                IsMainPanelEnter = false;
            }
        }
        else
        {
            // The lookup path: the result goes to otherProperty, and the callback is cleared after
            // it runs.
            otherProperty = FactionProperty;
            _onFactionRequestEnd();
            _onFactionRequestEnd = null;
        }
    }

    /// <summary>
    /// Replaces any action still pending. Only the member-list reply consumes it.
    /// </summary>
    public void SetPostionAction(System.Action action)
    {
        postionAction = action;
    }

    /// <summary>
    /// Stores the member list, finds the local player and updates position from that entry. The
    /// displayed member list is refreshed whether or not the player was found.
    /// </summary>
    public void OnResponePlayerUnionMemberList(List<FactionMemberProperty> FactionMemberPropertyList)
    {
        mFactionMemberPropertyList = FactionMemberPropertyList;
        foreach (FactionMemberProperty factionMemberProperty in FactionMemberPropertyList)
        {
            if (factionMemberProperty.PlayerID == Player.LocalPlayerID)
            {
                localMemberProperty = factionMemberProperty;
                // Compares with the previous position. Tabs are refreshed only when the player has
                // just become server rank 1, which is displayed position 2.
                if (position != factionMemberProperty.FactionPositon + 1 && factionMemberProperty.FactionPositon == 1)
                {
                    if (comp != null)
                    {
                        comp.RefreshTabBtns();
                        comp.Refresh_UnionInfoPanel(localProperty);
                    }
                }
                if (postionAction != null)
                {
                    postionAction();
                    postionAction = null;
                }
                // This overwrites position with the server rank plus one, even after the faction
                // reply set 3 for a master.
                position = factionMemberProperty.FactionPositon + 1;
                break;
            }
        }

        if (comp != null)
        {
            comp.Refresh_MemberListPanel(mFactionMemberPropertyList);
        }
    }

    /// <summary>
    /// The first reply after login only lights the main-screen tip for players without a union.
    /// Later replies refresh the invite panel, and non-members also get the invite tab tip.
    /// </summary>
    public void OnResponePlayerUnionInviteList(List<PlayerFactionInvite> PlayerFactionInviteList)
    {
        LocalInviteList = PlayerFactionInviteList;
        if (isLogin == true)
        {
            if (UnionPosition == 0 &&
                LocalInviteList.Count > 0 &&
                AllWndInstance.Instance.MainWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.SetBangPaiTip(true);
            }
            isLogin = false;
        }
        else
        {
            if (comp != null)
            {
                comp.Refresh_InviteListPanel(PlayerFactionInviteList);

                if (UnionPosition < 1)
                {
                    comp.SetTabBtnTip(UIUnionWndComponent.TabBtnType.INVITE, LocalInviteList.Count > 0);
                }
            }
        }
    }

    /// <summary>
    /// Maps the unknown value -1 to 0, so callers treat an unknown position as no union.
    /// </summary>
    public int UnionPosition
    {
        get { return (position == -1 ? 0 : position); }
    }

    public FactionMemberProperty LocalMemberProperty
    {
        get { return localMemberProperty; }
    }

    #endregion

    #region 响应用户UI事件

    /// <summary>
    /// Both bounds move by 10. After Open's request of 0 to 300, the next page requests 10 to 310.
    /// From the initial 0 and 9, it requests 10 to 19.
    /// </summary>
    public void MoveToNextPage()
    {
        FirstIndex = FirstIndex + 10;
        EndIndex = EndIndex + 10;
        PlayerRequestUnionList(FirstIndex, EndIndex);
    }

    /// <summary>
    /// Formats how long ago a server time was. Timestamps in the future or below 1 get a default
    /// text, and exactly 1 gets its own text. Otherwise both times are turned into seconds by
    /// dividing by 100, and the largest unit is used. For example, a gap of 90000 seconds shows 1
    /// day, 3700 seconds shows 1 hour, and 600 seconds shows 10 minutes.
    /// </summary>
    public static string UnionGetTime(ulong ServerTime)//获取时间显示
    {
        string time = ViSealedDB<UITextStruct>.Data(106590).Name;
        if (ServerTime > ViTimerInstance.ServerTime || ServerTime < 1)
        {
            return time;
        }
        else if (ServerTime == 1)
        {
            time = ViSealedDB<UITextStruct>.Data(106600).Name;
            return time;
        }

        long lastSubmitTime = (long)(ServerTime / 100);
        long currTime = (long)(ViTimerInstance.ServerTime / 100);
        // The 1970 base only turns both values into DateTime; the TimeSpan equals the gap in
        // seconds either way.
        DateTime dt1 = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(currTime);
        DateTime dt2 = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(lastSubmitTime);
        TimeSpan ts = dt1 - dt2;

        if (ts.Days > 0)
        {
            time = ts.Days + ViSealedDB<UITextStruct>.Data(106610).Name;
        }
        else if (ts.Hours > 0)
        {
            time = ts.Hours + ViSealedDB<UITextStruct>.Data(106620).Name;
        }
        else
        {
            time = ts.Minutes + ViSealedDB<UITextStruct>.Data(106630).Name;
        }
        return time;
    }

    /// <summary>
    /// 行会请求的回调，请求得到结果后调用此回调
    /// </summary>
    /// <param name="endDele"></param>
    public void SetFactionRequestEndDele(UIDelegate.Dele endDele)
    {
        // Replaces any callback still pending. The next faction reply that is not taken by the
        // account-info window consumes it.
        this._onFactionRequestEnd = endDele;
    }

    /// <summary>
    /// 拥有行会的情况下，行会请求的回调，请求得到结果后调用此回调
    /// </summary>
    /// <param name="endDele"></param>
    public void SetFactionRequestEndForHasUnion(UIDelegate.Dele endDele)
    {
        // Replaces any callback still pending. It is consumed only by a reply that finds a union
        // while the window is built.
        this._onFactionRequestEndForHasUnion = endDele;
    }

    public void OnlyDeputyOrDeputyHelpTips()
    {
        tipString = ViSealedDB<UITextStruct>.Data(52001).Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
    }

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        // Switches to the servant view as a child window and hands it the hero list, with 0 as the
        // second argument.
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    public int CaculateMaxMemberCountByProperty(FactionTechPropertyList TechPropertyList)
    {
        int halllIndex = 0;
        // The entry at index 0 of the tech list is read as the hall, so the list must not be
        // empty. Its TechLevel selects the FactionTechnologyStruct row, and 0 is returned when no
        // row exists.
        FactionTechnologyStruct tempFactionTechnologyStruct = ViSealedDB<FactionTechnologyStruct>.GetData(TechPropertyList[halllIndex].TechLevel);
        if (tempFactionTechnologyStruct != null)
        {
            return tempFactionTechnologyStruct.FactionMemberMax;
        }
        return 0;
    }

    public int CaculateMaxMemberCountByProperty(int hallLevel)
    {
        // The same lookup keyed directly by hall level. A missing row gives 0.
        FactionTechnologyStruct tempFactionTechnologyStruct = ViSealedDB<FactionTechnologyStruct>.GetData(hallLevel);
        if (tempFactionTechnologyStruct != null)
        {
            return tempFactionTechnologyStruct.FactionMemberMax;
        }
        return 0;
    }

    #endregion
}
