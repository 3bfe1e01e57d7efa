/*
 * Fills the detail panel for another player from a SimplePlayerProperty: level, name, power, a
 * hero head, up to three defence-team heads, and button states chosen by whether that player is a
 * friend. It then asks the union window for that player's union. When the reply arrives through
 * FactionRequestEnd, it shows the union name or a placeholder text. Button handlers send chat,
 * view, friend add/delete, blacklist and invite requests for the stored player id. The duel
 * handler prepares the formation window and switches whichever parent window is open to it.
 * SetData must run before any handler, since they all read the stored data.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendDetailComponent : BaseSubPanelComp
{
    public UITexture HeadIcon;//玩家头像
    public UILabel newLevelLb;
    public GameObject DualBtn;
    public GameObject DualBtnForGray;
    public GameObject DeleteBtn;
    public GameObject DeleteBtnForGray;
    public UILabel LevelLabel;//玩家等级
    public UILabel NameLabel;//玩家名
    public UILabel PowerCountLabel;//战力数值
    public UILabel SociatyLabel;//公会名称
    public GameObject HeadContainer;//队伍首发英雄
    public GameObject TalkBtn;//聊天按钮
    public GameObject LookBtn;//查看按钮
    public GameObject InviteBtn;//邀请入会
    public GameObject AddFriendBtn;//添加好友按钮
    public GameObject AddFriendForGrayBtn;
    public GameObject CloseBtn;//关闭按钮
    public GameObject TeamItem;
    public GameObject TeamRoot;
    public GameObject XiaKeLabel;
    public GameObject btnBlacklist;

    private SimplePlayerProperty data;
    /// <summary>
    /// Team heads created by SetTeamHead; _ClearItems destroys them so each SetData starts with
    /// none.
    /// </summary>
    private List<GameObject> _items = new List<GameObject> { };
    private bool mIsCanFight;
    private ArenaDefencePropertyList _WatchFriendHeroList;
    private int ThePersonLevel;
    bool IsFriend;
    private UILabel UnionNameLb;
    #region 章节条件限制
    /// <summary>
    /// Filled on the first read of IsCanInviteUnion and reused afterwards.
    /// </summary>
    private LevelLimitStruct unionLimitStruct;
    #endregion

    public override void AddEventListener()
    {
        UIEventListener.Get(TalkBtn).onClick = _TalkBtnOnClick;
        UIEventListener.Get(LookBtn).onClick = _LookBtnBtnOnClick;
        UIEventListener.Get(AddFriendBtn).onClick = _AddFriendBtnOnClick;
        UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(DeleteBtn).onClick = _DeleteBtnOnClick;
        UIEventListener.Get(DualBtn).onClick = _DualBtnOnClick;
        if (btnBlacklist != null)
        {
            UIEventListener.Get(btnBlacklist).onClick = OnClick_btnBlacklist;
        }
    }


    /// <summary>
    /// When shown, the add button takes the delete button's place, since for non-friends the delete
    /// button is hidden; the gray variant is always hidden.
    /// </summary>
    public void AddFriendBtnHandle(bool needInvite)
    {
        if (needInvite)
        {
            AddFriendBtn.transform.localPosition = DeleteBtn.transform.localPosition;
        }
        AddFriendBtn.SetActive(needInvite);
        if (AddFriendForGrayBtn != null) { AddFriendForGrayBtn.SetActive(false); }
    }

    /// <summary>
    /// The gray variant is always the opposite of the real button, so exactly one shows when both
    /// exist.
    /// </summary>
    public void DualBtnHandle(bool needDual)
    {
        DualBtn.SetActive(needDual);
        if (DualBtnForGray != null) { DualBtnForGray.SetActive(!needDual); }
    }

    public void DeleteBtnHandle(bool isFriend)
    {
        DeleteBtn.SetActive(IsFriend);
        // The gray delete variant is always hidden.
        if (DeleteBtnForGray != null) { DeleteBtnForGray.SetActive(false); }
    }

    public void SetData(SimplePlayerProperty data)
    {
        // The union name label is the first child of SociatyLabel; it stays hidden until
        // FactionRequestEnd runs.
        UnionNameLb =SociatyLabel.transform.GetChild(0).GetComponent<UILabel>();
        UnionNameLb.gameObject.SetActive(false);
        this.data = data;
        ThePersonLevel = data.PlayerLevel;
        // A hero id of 0 falls back to 1001, so the lookups below always get a record.
        uint nHeroID = data.HeroID == 0 ? 1001 : data.HeroID;
        HeroStruct dHeroData = ViSealedDB<HeroStruct>.Data(nHeroID);
        // The portrait texture name is "UINPCBIG_" followed by the hero's icon name.
        if (HeadIcon != null)
            HeadIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_" + ViSealedDB<HeroStruct>.Data(dHeroData.ID).IconName);
        if (newLevelLb != null)
        {
            newLevelLb.text = "LV." + ThePersonLevel.ToString();
        }
        LevelLabel.text = "LV." + data.PlayerLevel.ToString();
        NameLabel.text = data.PlayerName.ToString();

        PowerCountLabel.text = data.FightPower.ToString();
        int childCount = HeadContainer.transform.childCount;
        // Walks from the last child down, so removals cannot shift indexes still to be visited.
        for (int i = childCount - 1; i > -1; --i)
        {
            GameObject go = HeadContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        GameObject gameObject = UICommonItemHeadComponent.CreateItemGameObject();
        gameObject.transform.parent = HeadContainer.transform;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = Vector3.zero;
        UICommonItemHeadComponent uiCommon = gameObject.transform.GetComponent<UICommonItemHeadComponent>();
        uiCommon.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)nHeroID);

        // Old team heads go first; SetTeamHead then adds new ones for this player.
        _ClearItems();
        XiaKeLabel.SetActive(false);
        SetTeamHead(data.ArenaDefenseList);
        // The callback is registered before the request is sent, so the reply can find it.
        AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndDele(FactionRequestEnd);
        AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(data.PlayerID);

        IsFriend = LocalPlayerControler.Instance.IsFriend(data.PlayerID);
        AddFriendBtnHandle(!IsFriend);
        DeleteBtnHandle(IsFriend);
        // Duel starts disabled, with the gray variant shown when one exists.
        DualBtnHandle(false);
        HeadContainer.SetActive(false);
    }

    //如果服务器返回公会ID为0，则SetInviteState不会被调
    //所以这里暂时改为屏蔽SetInviteState
    void FactionRequestEnd()
    {
        // Runs when the union request completes. An empty faction name shows text 102410 and turns
        // the invite button into a gray one whose click only shows notice 102420. Otherwise the
        // faction name is shown.
        UnionNameLb.gameObject.SetActive(true);
        if (UnionNameLb != null)
        {
            string faction = AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName;
            if (string.IsNullOrEmpty(faction))
            {
                UnionNameLb.text = _GetTextName(102410);
                InviteBtn.GetComponent<BoxCollider>().enabled = true;
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = (o) =>
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    string text_OutOfMerber = _GetTextName(102420);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, text_OutOfMerber);
                };
            }
            else
            {
                UnionNameLb.text = faction;
            }

        }
    }

    /// <summary>
    /// Chooses the invite button's look from the local player's union position. Above 1, the invite
    /// is enabled if the target has no faction, and a notice is shown otherwise. Exactly 1 always
    /// gives a notice. Below 1, the click handler is left as it was.
    /// </summary>
    void SetInviteState()
    {
        InviteBtn.GetComponent<BoxCollider>().enabled = true;
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 1)
        {
            if (string.IsNullOrEmpty(AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName))
            {
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = _InviteBtnBtnOnClick;
            }
            else
            {
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = o =>
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    string text_OutOfMerber = _GetTextName(102430);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, text_OutOfMerber);
                };
            }
        }
        else if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition == 1)
        {
            InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
            UIEventListener.Get(InviteBtn).onClick = o =>
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string text_OutOfMerber = ViSealedDB<UITextStruct>.GetData(52003).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, text_OutOfMerber);
            };
        }
    }

    /// <summary>
    /// Reads at least three entries and stops at the first with TemplateID 0, so a 0 in the first
    /// slot hides the label and adds nothing. Each head is a copy of TeamItem scaled to 0.8 and
    /// shifted 80 units right per slot, e.g. the third at TeamItem's position plus (160, 0, 0).
    /// </summary>
    public void SetTeamHead(ArenaDefencePropertyList WatchFriendHeroList)
    {
        _WatchFriendHeroList = WatchFriendHeroList;
        if (WatchFriendHeroList[0].TemplateID == 0)
        {
            XiaKeLabel.SetActive(false);
            return;
        }

        XiaKeLabel.SetActive(true);
        Vector3 pos = TeamItem.transform.localPosition;
        for (int i = 0; i < 3; i++)
        {
            if (WatchFriendHeroList[i].TemplateID == 0)
            {
                break;
            }
            var item = (NGUITools.AddChild(TeamRoot, TeamItem)).GetComponent<ArenaItem>();

            item.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one * 0.8f;
            item.transform.localPosition = pos + new Vector3(80, 0, 0) * i;

            item.SetData(WatchFriendHeroList[i]);
            _items.Add(item.gameObject);
        }
    }

    void _ClearItems()
    {
        foreach (GameObject item in _items)
        {
            GameObject.Destroy(item);
        }

        _items.Clear();
    }

    public void _TalkBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
        // Leaves the parent window first, then sets this player's id and name as the private chat
        // target.
        AllWndInstance.Instance.ChatWndInstance.HudComp.SetPrivateTarget(data.PlayerID, data.PlayerName);
    }


    public void _LookBtnBtnOnClick(GameObject go)
    {
        // The detail request is sent with an empty list.
        System.Collections.Generic.List<uint> kList = new System.Collections.Generic.List<uint>();
        PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, data.PlayerID, kList);
    }

    public void _InviteBtnBtnOnClick(GameObject go)
    {
        //发送入会邀请
        HayDebug.LogError("_InviteBtnBtn");
        // Checks the target's level against the union unlock limit, then the local union's member
        // count against the lobby-level cap, and sends the invite only if both pass.
        if (!IsCanInviteUnion)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string text_JobNotEnough = _GetTextName(102460);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, text_JobNotEnough);
            return;
        }

        if (AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.MemberCount >= AllWndInstance.Instance.UIUnionTechWndInstance.UnionMemberCountOfLobbyLevel())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string text_RequestTooFast = _GetTextName(102470);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, text_RequestTooFast);
            return;
        }

        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestInviteTargetPlayer(data.PlayerID);
    }
    /// <summary>
    /// Caches the first LevelLimitStruct whose type is the union limit. Returns true when its
    /// required level is positive and the target's level is at least that. A requirement of 20
    /// gives true at level 20 and false at 19; a requirement of 0 always gives false.
    /// </summary>
    public bool IsCanInviteUnion
    {
        get
        {
            if (unionLimitStruct == null)
            {
                LevelLimitStruct kDeblockLimioStruct = null;
                for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
                {
                    LevelLimitStruct TempLevelLimitStruct = ViSealedDB<LevelLimitStruct>.Datas[i];
                    if (TempLevelLimitStruct.kLimitType == (int)eLevelLimitType.E_LEVEL_LIMIT_UNION)
                    {
                        kDeblockLimioStruct = TempLevelLimitStruct;
                        break;
                    }
                }
                unionLimitStruct =kDeblockLimioStruct;
            }
            bool IsCanDual = unionLimitStruct.iNeedLevel > 0 && !(unionLimitStruct.iNeedLevel > ThePersonLevel);
            return IsCanDual;
        }
    }

    public void _DualBtnOnClick(GameObject go)
    {
        // Copies id, level, name and power into a relation property; level and power are cast to
        // uint.
        FriendRelationProperty friendRelationProperty = new FriendRelationProperty();
        friendRelationProperty.PlayerID = data.PlayerID;
        friendRelationProperty.PlayerLevel = (uint)data.PlayerLevel;
        friendRelationProperty.PlayerName = data.PlayerName;
        friendRelationProperty.FightPower = (uint)data.FightPower;
        // The duel's space id comes from ConstValue.DualSpaceID.
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_DUAL, (uint)ConstValue.DualSpaceID.Value, friendRelationProperty);
        // Only the first open window in this order switches to the formation child; if none is
        // open, the formation window is set up but not shown.
        if (AllWndInstance.Instance.FriendWndInstance.IsOpen())
        {
            AllWndInstance.Instance.FriendWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
        {
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
        else if (AllWndInstance.Instance.FriendDetailWndInstance.IsOpen())
        {
            AllWndInstance.Instance.FriendDetailWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
    }

    public void _DeleteBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestDelFriend(Player.LocalPlayer, data.PlayerID);
    }
    public void _AddFriendBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestAddFriend(Player.LocalPlayer, data.PlayerID);
    }

    public void _CloseBtnOnClick(GameObject go)
    {
        // Close and blacklist both go back from the parent window; blacklist then also sends the
        // chat-ban request.
        _GetController().GetParent().Back();
    }
	
	public void OnClick_btnBlacklist(GameObject go)
	{
		_GetController().GetParent().Back();
		PlayerCellInvoker.PlayerRequestAddChatBanned(Player.LocalPlayer, data.PlayerID);
	}
}
