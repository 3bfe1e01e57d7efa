/*
 * Fills a panel for one player from a FriendRelationProperty and sends its buttons to chat, hero
 * viewing, dual formation, union invite, friend add/delete and chat-ban requests. SetData is the
 * entry point: it fills the labels and head icon, resets the team row, sends a detail-data
 * request, and sets which buttons show based on whether the player is already a friend. For
 * players outside the local faction it chains two union lookups. FactionRequestEnd handles the
 * viewed player's faction and then asks for the local player's union data, whose reply runs
 * SetInviteState to pick the invite button's look and click handler. SetTeamHead fills the team
 * row and the hero list that Update and the look button read.
 */
using System.Collections.Generic;
using UnityEngine;

// 单独一个好友面板
public class FriendDetailPanelComponent : MonoBehaviour             
{
    public UITexture HeadIcon;
    public UILabel newLevelLb;                  //等级

	//new 联盟
	public UILabel mUnionNameLb;
    
    public UILabel LevelLabel;
    public UILabel NameLabel;
    public UILabel PowerCountLabel;
    public UILabel SociatyLabel;

	public GameObject HeadContainer;

	public GameObject TalkBtn;
    public GameObject LookBtn;
    public GameObject DualBtn;
    public GameObject DualBtnForGray;
    public GameObject DeleteBtn;
    public GameObject DeleteBtnForGray;
    public GameObject InviteBtn;
    public GameObject InviteBtnForGray;
	public GameObject AddFriendBtn;
	public GameObject AddFriendForGrayBtn;
    public GameObject AddBlackListBtn;
	public GameObject CloseBtn;
    public GameObject TeamItem;
    public GameObject TeamRoot;
    public GameObject XiaKeLabel;

	/// <summary>
	/// Player shown by the panel; every click handler reads its PlayerID, so they rely on SetData
	/// having run first.
	/// </summary>
	FriendRelationProperty data;

    /// <summary>
    /// Assigned in SetData from LocalPlayerControler; it decides whether delete or add-friend shows
    /// and whether blacklisting also removes the friendship.
    /// </summary>
    bool IsFriend = false;
    /// <summary>
    /// Team row items created by SetTeamHead; _ClearItems destroys them on the next SetData.
    /// </summary>
    List<GameObject> _items = new List<GameObject>();

    /// <summary>
    /// Hero list stored by SetTeamHead; when it is null or empty, Update disables the dual button
    /// every frame and the look button shows a notice instead.
    /// </summary>
    List<ServantInPlayerProperty> _WatchFriendHeroList = null;
    /// <summary>
    /// Viewed player's level, copied from data.PlayerLevel and compared against the union invite
    /// requirement in IsCanInviteUnion.
    /// </summary>
    int ThePersonLevel = 0;
    /// <summary>
    /// Kept across calls: the one-argument SetData reuses whatever the two-argument overload last
    /// stored.
    /// </summary>
    bool IsMineFaction = false;

    /// <summary>
    /// The add-friend and blacklist buttons may be absent and are null-checked; the other six
    /// buttons must be assigned.
    /// </summary>
    public void Start()
    {
		UIEventListener.Get(TalkBtn).onClick = _TalkBtnOnClick;
		UIEventListener.Get(LookBtn).onClick = _LookBtnBtnOnClick;
		UIEventListener.Get(DualBtn).onClick = _DualBtnOnClick;
		UIEventListener.Get(InviteBtn).onClick = _InviteBtnOnClick;
		UIEventListener.Get(DeleteBtn).onClick = _DeleteBtnOnClick;
		UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;

		if (AddFriendBtn != null)
			UIEventListener.Get(AddFriendBtn).onClick = _AddFriendBtnOnClick;

        if (AddBlackListBtn != null)
            UIEventListener.Get(AddBlackListBtn).onClick = OnClick_AddBlackListBtn;
    }

    /// <summary>
    /// 是否显示添加好友按钮
    /// </summary>
    public void AddFriendBtnHandle(bool needInvite)
    {
        
        if(needInvite)
        {
            // When true, the add-friend button takes the delete button's spot; SetData passes true
            // only for non-friends, whose delete button is hidden.
            AddFriendBtn.transform.localPosition = DeleteBtn.transform.localPosition;
        }
        if (AddFriendForGrayBtn != null)
        {
            AddFriendForGrayBtn.SetActive(false);
        }
    }

    /// <summary>
    /// 是否显示邀请按钮
    /// </summary>
    public void InviteBtnHandle(bool needInvite)
    {
        InviteBtn.SetActive(needInvite);
        //由于之前的灰色按钮是单独有块背景的，如果后面要加灰色按钮的技能的话，建议像双修那样灰色按钮直接加在子节点上，而不是搞个单独的GameObject
        if (InviteBtnForGray != null)
        {
            InviteBtnForGray.SetActive(!needInvite);
        }
    }

    /// <summary>
    /// 是否显示双修按钮
    /// </summary>
    public void DualBtnHandle(bool needDual)
    {
        DualBtn.SetActive(needDual);
        if (DualBtnForGray != null)
        {
            DualBtnForGray.SetActive(!needDual);
        }
    }

    /// <summary>
    /// 是否显示删除好友按钮
    /// </summary>
    public void DeleteBtnHandle(bool isFriend)
    {
        // Visibility follows the IsFriend field, which SetData assigns just before calling this;
        // the gray variant is always hidden.
        DeleteBtn.SetActive(IsFriend);
        if (DeleteBtnForGray != null)
        {
            DeleteBtnForGray.SetActive(false);
        }
    }

    /// <summary>
    /// Records whether the viewed player is in the local player's faction, which makes SetData skip
    /// the union lookups.
    /// </summary>
    public void SetData(FriendRelationProperty data,bool isMineFaction)
    {
        IsMineFaction = isMineFaction;
        SetData(data);
    }
	public void SetData(FriendRelationProperty data)
    {
		if (mUnionNameLb != null)
			mUnionNameLb.gameObject.SetActive(false);
        
        ////绑定请求工会数据的回调方法
        this.data = data;
        ThePersonLevel = (int)data.PlayerLevel;
        if (!IsMineFaction)
        {
            // FactionRequestEnd is registered before the lookup is sent, so the reply for the
            // viewed player's union updates the label and invite button.
            AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndDele(FactionRequestEnd);
            AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(data.PlayerID);
        }
        else
        {
            // Own faction: the label is filled at once from the local union data, with no request.
            mUnionNameLb.gameObject.SetActive(true);

            string FactionName = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionName;
            mUnionNameLb.text = ViSealedDB<UITextStruct>.GetData(102490).Name + FactionName;
        }
          

        // A zero template id falls back to the fixed id 1001, so the portrait and head always have
        // a hero to load.
        uint heroId = data.ServantTemplateID == 0 ? 1001 : data.ServantTemplateID;
        HeroStruct struc = ViSealedDB<HeroStruct>.Data(heroId);

        //设置头像
        if (HeadIcon != null)
        {
            HeadIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_"+ViSealedDB<HeroStruct>.Data(struc.ID).IconName);
        }

        if (newLevelLb != null)
        {
            newLevelLb.text = "LV."+ThePersonLevel.ToString();
        }
       
        LevelLabel.text = "LV." + data.PlayerLevel.ToString();
        NameLabel.text = data.PlayerName.ToString();
        PowerCountLabel.text = data.FightPower.ToString();

        int count = HeadContainer.transform.childCount;
        // Counts down so the indices of the remaining children stay valid while each one is
        // destroyed.
        for(int i = count - 1; i > -1; i --)
        {
            GameObject go = HeadContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        GameObject headGameObject = UICommonItemHeadComponent.CreateItemGameObject(null);
        headGameObject.transform.parent = HeadContainer.transform;
        headGameObject.transform.localScale = Vector3.one;
        headGameObject.transform.localPosition = Vector3.zero;

        UICommonItemHeadComponent head = headGameObject.transform.GetComponent<UICommonItemHeadComponent>();
        head.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)heroId, true, -1, (int)eHeadQualityType.HeadQualityType_None, 0, 0, false, false, 0);

        ////显示副将
        _ClearItems();
        // Empties the team row and hides its label until SetTeamHead supplies heroes.
        XiaKeLabel.SetActive(false);

        List<uint> WatchFriendHeroList = new List<uint>();
        // Requests the viewed player's detail data, passing an empty id list.
        PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer,data.PlayerID,WatchFriendHeroList);

        IsFriend = LocalPlayerControler.Instance.IsFriend(data.PlayerID);

        DeleteBtnHandle(IsFriend);
        AddFriendBtnHandle(!IsFriend);


		AddBlackListBtnHandle(true);
        
        // Initial invite visibility; when FactionRequestEnd runs, it sets it again from the
        // faction result.
        InviteBtnHandle(IsFriend);
		// The head built above stays hidden because its container is switched off here.
		HeadContainer.SetActive(false);//直接关闭了
		AddFriendBtn.SetActive(!IsFriend);
    }

    //联盟请求回调
    void FactionRequestEnd() 
	{
		// Reply to the viewed player's union lookup. With no faction name, the invite button shows
		// with a gray sprite and a notice handler; with a name, it is hidden. For other factions
		// it then asks for the local player's union data, whose reply may replace that handler.
		if (mUnionNameLb != null)
			mUnionNameLb.gameObject.SetActive(true);
        if (mUnionNameLb != null)
        {
            string FactionName = AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName;
            if (string.IsNullOrEmpty(FactionName))
            {
                mUnionNameLb.text = ViSealedDB<UITextStruct>.GetData(102510).Name;

                // The collider stays enabled in the gray state so a click still reaches the notice
                // handler.
                InviteBtn.GetComponent<BoxCollider>().enabled = true;
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = (GameObject o) =>
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

                    string msg = ViSealedDB<UITextStruct>.GetData(102520).Name;
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
                };

                InviteBtnHandle(true);
            }
            else
            {
                mUnionNameLb.text = ViSealedDB<UITextStruct>.GetData(102530).Name + FactionName;
                InviteBtnHandle(false);
            }
        }

        //请求自己工会的职位
        if (!IsMineFaction)
        {
            // The position callback is registered before the lookup for the local player's own
            // union, whose position decides the invite state.
            AllWndInstance.Instance.UIUnionWndInstance.SetPostionAction(SetInviteState);
            AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
        }
    }

    //设置工会职位
    void SetInviteState()
    {
        // Runs after the local player's union data arrives. Above 1: a blue button with the real
        // invite handler if the viewed player has no faction, otherwise gray with a notice.
        // Exactly 1: gray with a different notice. Any lower value keeps the earlier handler.
        InviteBtn.GetComponent<BoxCollider>().enabled = true;
        
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition > 1)
        {
            if (string.IsNullOrEmpty(AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName))
            {
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = _InviteBtnOnClick;
            }
            else
            {
                InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                UIEventListener.Get(InviteBtn).onClick = (GameObject o) =>
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    string msg = ViSealedDB<UITextStruct>.GetData(102540).Name;
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
                };
            }          
        }
        else if(AllWndInstance.Instance.UIUnionWndInstance.UnionPosition == 1)
        {
            InviteBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
            UIEventListener.Get(InviteBtn).onClick = (GameObject o) =>
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string msg = ViSealedDB<UITextStruct>.GetData(52003).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
            };
        }
    }


    public void SetTeamHead(List<ServantInPlayerProperty> WatchFriendHeroList) 
    {
        // Stored even when null, so the dual and look buttons reflect an empty team.
        _WatchFriendHeroList = WatchFriendHeroList;
        if(WatchFriendHeroList == null)
            return ;

        XiaKeLabel.SetActive(true);
        Vector3 PinTuPos = TeamItem.transform.localPosition;
        for (int i = 0; i < WatchFriendHeroList.Count;i++ )
        {
            // Stops at the first empty slot; later entries are not shown even if they are filled.
            if (WatchFriendHeroList[i].TemplateID == 0)
                break;
            GameObject item = NGUITools.AddChild(TeamRoot,TeamItem);
            item.GetComponent<ArenaItem>().gameObject.SetActive(true);
            item.transform.localScale = Vector3.one * 0.8f;
            // Items sit 80 units apart on x from TeamItem's position, so the third hero (i = 2) is
            // 160 to the right, at 0.8 scale.
            item.transform.localPosition = PinTuPos + new Vector3(80, 0, 0) * i;

            ArenaDefenceProperty property;
            property = new ArenaDefenceProperty();
            property.ID = (uint)WatchFriendHeroList[i].ID;
            property.TemplateID = WatchFriendHeroList[i].TemplateID;
            property.Level = WatchFriendHeroList[i].HeroLevel;
            property.Rank = WatchFriendHeroList[i].HeroRank;
            property.Star = WatchFriendHeroList[i].HeroStar;
            item.GetComponent<ArenaItem>().SetData(property);
            _items.Add(item.gameObject);
        }
    }

    void OnEnable()
    {
        // Opening the panel in JiangHu space halts the main player's movement.
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            cCharacterManager.Instance.StopMainPlayerMove();
        }
    }
    
    void _ClearItems()
    {
        foreach (var item in _items)
        {
            NGUITools.Destroy(item);
        }
        _items.Clear();
    }

    public void _TalkBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TALK, true))
        {
            return;
        }

        // Backs out of the main window, then opens chat with this player set as the private
        // target.
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MAIN).Back();
        AllWndInstance.Instance.MailWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_CHAT);
        AllWndInstance.Instance.ChatWndInstance.HudComp.SetPrivateTarget(data.PlayerID, data.PlayerName);

		if(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
		{
			this.gameObject.SetActive (false);
		}
    }

    void Update()
    {
        // Re-evaluated every frame, so the dual button enables as soon as SetTeamHead supplies a
        // non-empty list.
        DualBtn.GetComponent<UIButton>().isEnabled = this._WatchFriendHeroList != null && _WatchFriendHeroList.Count > 0;
    }
    public void _LookBtnBtnOnClick(GameObject go)
    {
        // Opens the servant view under the first open host, checked in order lobby, union, friend
        // window; the panel hides itself only in the first two cases.
        if (_WatchFriendHeroList != null && _WatchFriendHeroList.Count > 0)
        {
            if(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
            {
                this.gameObject.SetActive(false);
                AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
                AllWndInstance.Instance.UIServantViewWndInstance.SetData(_WatchFriendHeroList, 0);
            }
            else if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen())
            {
                this.gameObject.SetActive(false);
                AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
                AllWndInstance.Instance.UIServantViewWndInstance.SetData(_WatchFriendHeroList, 0);
            }
            else
            {
                AllWndInstance.Instance.FriendWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
                AllWndInstance.Instance.UIServantViewWndInstance.SetData(_WatchFriendHeroList, 0);
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string title = ViSealedDB<UITextStruct>.GetData(102560).Name;
            string msg = ViSealedDB<UITextStruct>.GetData(102561).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title,msg);
        }
    }

    /// <summary>
    /// Two checks come before the invite is sent. The viewed player's level must pass
    /// IsCanInviteUnion, and the local union's MemberCount must be below the cap for its lobby
    /// level. For example, 30 members against a cap of 30 is refused.
    /// </summary>
    public void _InviteBtnOnClick(GameObject go)
    {
        //等级开启判断
        if (!IsCanInviteUnion)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string message = ViSealedDB<UITextStruct>.GetData(102570).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
            return;
        }
        else
        {
            if (AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.MemberCount >= AllWndInstance.Instance.UIUnionTechWndInstance.UnionMemberCountOfLobbyLevel())
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string message = ViSealedDB<UITextStruct>.GetData(102580).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
                return;
            }
        }
        //被邀请的玩家PlayerID
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestInviteTargetPlayer(data.PlayerID);
    }

    public void _AddFriendBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestAddFriend(Player.LocalPlayer, data.PlayerID);
    }

    LevelLimitStruct unionLimitStruct = null;
    /// <summary>
    /// Caches the first LevelLimitStruct whose kLimitType is 12. It returns true only when that
    /// entry's iNeedLevel is positive and at most ThePersonLevel. For example, need 20 with level
    /// 25 gives true, and need 0 gives false.
    /// </summary>
    public bool IsCanInviteUnion 
    {
        get 
        {
            if(unionLimitStruct == null)
            {
                LevelLimitStruct unionFunction = null;
                for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
                {
                    LevelLimitStruct lls = ViSealedDB<LevelLimitStruct>.Datas[i];
                    if (lls.kLimitType.Value == 12)
                    {
                        unionFunction = lls;
                        break;
                    }
                }

                unionLimitStruct = unionFunction;
            }
            return unionLimitStruct.iNeedLevel > 0 && unionLimitStruct.iNeedLevel <= ThePersonLevel;
        }
    }

    public void _DualBtnOnClick(GameObject go)
    {
        // Formation data is set first. The switch goes to the first open host in order friend,
        // lobby, union, and no switch happens if all are closed.
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_DUAL, (uint)ConstValue.DualSpaceID.Value, data);
        if(AllWndInstance.Instance.FriendWndInstance.IsOpen())
            AllWndInstance.Instance.FriendWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        else if(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        else if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen())
            AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    public void _DeleteBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestDelFriend(Player.LocalPlayer, data.PlayerID);
        // Hides the panel right after sending the delete request.
        gameObject.SetActive(false);
    }

    public void _CloseBtnOnClick(GameObject go)
    {
        gameObject.SetActive(false);
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
    }

    void OnClick_AddBlackListBtn(GameObject go)
    {
        gameObject.SetActive(false);

        // A friend is removed first, then the chat-ban request follows for the same player.
        if (IsFriend)
            PlayerCellInvoker.PlayerRequestDelFriend(Player.LocalPlayer, data.PlayerID);

        PlayerCellInvoker.PlayerRequestAddChatBanned(Player.LocalPlayer, data.PlayerID);
    }

    /// <summary>
    /// SetData always passes true, so the blacklist button shows whenever it exists.
    /// </summary>
    void AddBlackListBtnHandle(bool isShow)
    {
        if (AddBlackListBtn != null)
        {
            AddBlackListBtn.SetActive(isShow);
        }
    }

}
