/*
 * Drives the lobby's main HUD: AddReference resolves anchors, the optional joystick and the child
 * buttons once, and AddEventListener then wires clicks, the joystick press area, a judian tip
 * event and callbacks on local-player properties, so it must run after AddReference. Property
 * changes feed UIMainPlayerInfoComponent, recompute red points through updateTipView, or rebuild
 * the local character at its old position. Show registers character-click callbacks and refreshes
 * mission info, and Close unregisters them. Clicking another player's character copies its data
 * into a FriendRelationProperty for the friend detail panel.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UIJiangHuLobbyMainComp : BaseSubPanelComp
{
    /// <summary>
    /// Adventure kinds the NPC talk window compares AdventureStruct.VentureType with: an adventure
    /// under way, and a treasure box (its DataID names an AdvantureTreasureBoxStruct row). The
    /// numbers of the adventure table are not known here; these follow declaration order.
    /// </summary>
    public enum ComrecType
    {
        VENTURE,
        BOX,
    }

    public static bool LastDualFightWin = false;
    public GameObject AnchorBottomRight;
    public GameObject AnchorTopLeft;
    public GameObject AnchorBottomLeft;
    public GameObject AnchorBottom;
    public GameObject AnchorTopRight;
    [Header("摇杆位置")]
    public Transform JoystickTransform;
    /// <summary>
    /// Created only when ConstValue.JianghuJoystick.Value is above zero and JoystickTransform is
    /// set; otherwise it stays null and the press area that drives it is deactivated in
    /// AddEventListener.
    /// </summary>
    private HayJoystick Joystick;
    public GameObject BtnBackToMainCity;

    [Header("回城特效")]
    public GameObject BackToMainCityEffect;

    public GameObject OtherRoleInfoContainer;
    /// <summary>
    /// The remote player last clicked; null means nothing is selected. OnClickCharacter and
    /// ShowOtherCharacter set it, and HideOtherCharacter clears it.
    /// </summary>
    private RemoteSlavePlayerUnit mClickCharacterUnit;

    public FriendDetailPanelComponent friendDetailComp;

    /// <summary>
    /// Template instantiated under the local character by PlayQiYuFinishCharacterEffect; the other
    /// effect is toggled in place.
    /// </summary>
    public GameObject Effect_NPC_jiangli;
    public GameObject Effect_zidongxunlu;

    public JiangHuTipInfoPanel TipInfoPanel;

    #region property call backs
    /// <summary>
    /// Handles pairing each watched local-player property with its handler; addPropertyListener
    /// attaches them and removePropertyListener calls End on each.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _CurrentTitleIDUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FollowServantIdCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _RoleNameUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _VIPLevelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _teamLevelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _QiYuIDUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _QiYuPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion

    #region UI component
    private UIMainPlayerInfoComponent PlayerInfoComponent;
    private UIMainChatComponent ChatComponent;
    private GameObject BangPaiBtn;
    private GameObject WuDaoHuiBtn;
    private GameObject CheLunZhanBtn;
    private GameObject TaskBtn;
    private GameObject HeroBtn;
    private GameObject StoreBtn;
    private GameObject WorldBossBtn;
    private GameObject LevelLimitGfitBtn;
    private GameObject JoyTouchArea;
    #endregion

    public override void AddReference()
    {
        // An already initialised controller means references were resolved before, so a second
        // call does nothing.
        if (_GetController() != null && _GetController().IsInit)
            return;
        base.AddReference();
        _SetAnchorBase(AnchorTopLeft, UIAnchor.Side.TopLeft);
        _SetAnchorBase(AnchorBottomRight, UIAnchor.Side.BottomRight);
        _SetAnchorBase(AnchorBottomLeft, UIAnchor.Side.BottomLeft);
        _SetAnchorBase(AnchorBottom, UIAnchor.Side.Bottom);
        _SetAnchorBase(AnchorTopRight, UIAnchor.Side.TopRight);

        // The Joystick == null guard stops a second joystick instance being created; it starts
        // hidden until the press area is touched.
        if (ConstValue.JianghuJoystick.Value > 0 && JoystickTransform != null && Joystick == null)
        {
            Joystick = HayJoystick.CreateInstance(JoystickTransform, true);
            Joystick.HideJoyStick(true);
        }

        // With no selection, the other-player info container is hidden and the selection cleared.
        if (mClickCharacterUnit == null)
        {
            HideOtherCharacter();
        }

        // The auto-navigation effect starts visible only when a manual trigger exists and is
        // navigating; ShowZiDongXunLuEffect changes it later.
        Effect_zidongxunlu.SetActive(cCharacterManager.Instance.ManualCharacterTriggerBase != null && cCharacterManager.Instance.ManualCharacterTriggerBase.IsNaving);

        // Components already on the prefab are reused; otherwise one is added and init runs once.
        // These paths must match the prefab hierarchy, because Transform.Find returns null on a
        // miss and the chained GetComponent then throws.
        PlayerInfoComponent = transform.Find("Anchors/AnchorTopLeft/TweenRoot").GetComponent<UIMainPlayerInfoComponent>();
        if (PlayerInfoComponent == null)
        {
            PlayerInfoComponent = transform.Find("Anchors/AnchorTopLeft/TweenRoot").gameObject.AddComponent<UIMainPlayerInfoComponent>();
            PlayerInfoComponent.init();
        }
        ChatComponent = transform.Find("Anchors/AnchorBottomLeft/ChatContainer").GetComponent<UIMainChatComponent>();
        if (ChatComponent == null)
        {
            ChatComponent = transform.Find("Anchors/AnchorBottomLeft/ChatContainer").gameObject.AddComponent<UIMainChatComponent>();
            ChatComponent.init();
        }

        BangPaiBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/BangpaiBtn").gameObject;
        WuDaoHuiBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WuDaoHuiBtn").gameObject;
        CheLunZhanBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/CheLunZhanBtn").gameObject;
        TaskBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/TaskBtn").gameObject;
        HeroBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/HeroBtn").gameObject;
        JoyTouchArea = transform.Find("Anchors/AnchorBottomLeft/JoyTouchPanel/JoyTouchArea").gameObject;

        var RightElement = transform.Find("Anchors/AnchorTopRight/TweenRoot").gameObject;
        StoreBtn = RightElement.transform.Find("StoreBtn").gameObject;
        LevelLimitGfitBtn = RightElement.transform.Find("LevelLimitGiftBtn").gameObject;

        WorldBossBtn = transform.Find("Anchors/AnchorBottomRight/TweenRoot/MainBtnGrid/WorldBossBtn").gameObject;
        // The world boss button component gets init(true) only when it is newly added.
        var worldBossBtnComp = WorldBossBtn.GetComponent<UIMainWorldBossBtnComponent>();
        if (worldBossBtnComp == null)
        {
            worldBossBtnComp = WorldBossBtn.AddComponent<UIMainWorldBossBtnComponent>();
            worldBossBtnComp.init(true);
        }

        // Added when absent so the gift button carries its component; unlike the world boss one,
        // no init call follows.
        var levelLimitGiftBtnComp = LevelLimitGfitBtn.GetComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
        if (levelLimitGiftBtnComp == null)
        {
            levelLimitGiftBtnComp = LevelLimitGfitBtn.AddComponent<UIMainActivityTimeLimitRechargeBtnComponent>();
        }
    }

    public void RefreshLvLimitGiftBtnDisplay(bool needShow)
    {
        // StartCoroutine needs an active object, so while the panel is inactive the request is
        // dropped and the button keeps its current state.
        if (this.gameObject.activeInHierarchy)
            StartCoroutine(DelayRefreshLvLimitGiftBtnDisplay(needShow));
    }

    IEnumerator DelayRefreshLvLimitGiftBtnDisplay(bool needShow)
    {
        // Yielding a plain value resumes on the next frame, so the visibility change lands one
        // frame late. A later updateTipView overwrites it from TimeLimitRechargeManger.
        yield return 1;
        LevelLimitGfitBtn.SetActive(needShow);
    }

    private void TimeLimitRechargeOnClick(GameObject go)
    {
        // Opens the time-limit level gift window as a child of the lobby window.
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, 1, true);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assigning onClick replaces any earlier handler, so calling this again does not stack
        // clicks. The += on OnJudianTipUpdated does stack and relies on RemoveEventListener in
        // between.
        UIEventListener.Get(BtnBackToMainCity).onClick = OnClickBackToMainCity;
        UIEventListener.Get(OtherRoleInfoContainer).onClick = OnClickOtherCharacterRoleInfo;

        UIEventListener.Get(WuDaoHuiBtn).onClick = this.OnWuDaoHuiBtnClick;
        UIEventListener.Get(CheLunZhanBtn).onClick = this.OnCheLunZhanBtnClick;
        UIEventListener.Get(StoreBtn).onClick = this.OnStoreBtnClick;
        UIEventListener.Get(BangPaiBtn).onClick = this.OnBangPaiBtnClick;
        UIEventListener.Get(TaskBtn).onClick = this._TaskBtnOnClick;
        UIEventListener.Get(HeroBtn).onClick = this._HeroBtnOnClick;
        UIEventListener.Get(LevelLimitGfitBtn).onClick = TimeLimitRechargeOnClick;

        // Same switch as the joystick creation; when it is off, the press area is hidden and gets
        // no onPress handler.
        if (ConstValue.JianghuJoystick.Value > 0)
        {
            JoyTouchArea.SetActive(true);
            UIEventListener.Get(JoyTouchArea).onPress = OnJoyAreaClick;
        }
        else
        {
            JoyTouchArea.SetActive(false);
        }

        ChatComponent.AddEventListener();
        JudianManager.Instance.OnJudianTipUpdated += updateTipView;
        // Property callbacks are ended in removePropertyListener first, then attached again, so
        // repeated calls keep one attachment per handle.
        addPropertyListener();
    }

    /// <summary>
    /// Property callbacks stay attached here; only DeleteEventListener ends them, so they keep
    /// firing while the panel's listeners are removed.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        ChatComponent.RemoveEventListener();
        JudianManager.Instance.OnJudianTipUpdated -= updateTipView;
    }

    public override void DeleteEventListener()
    {
        removePropertyListener();
    }

    private void addPropertyListener()
    {
        removePropertyListener();
        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_VIPLevelUpdateCallBack, _OnVIPLevelUpdateCallBack);
        Player.LocalPlayer.Property.Level.CallbackList.Attach(_teamLevelUpdateCallBack, _OnTeamLevelUpdateCallBack);
        Player.LocalPlayer.Property.RoleName.CallbackList.Attach(_RoleNameUpdateCallBack, _OnRoleNameUpdateCallBack);
        Player.LocalPlayer.Property.FollowServantId.CallbackList.Attach(_FollowServantIdCallBack, _OnFollowServantIdCallBack);
        Player.LocalPlayer.Property.QiYuID.CallbackList.Attach(_QiYuIDUpdateCallBack, _OnQiYuIDUpdateCallBack);
        Player.LocalPlayer.Property.QiYuPoint.CallbackList.Attach(_QiYuPointUpdateCallBack, _OnQiYuPointUpdateCallBack);
        Player.LocalPlayer.Property.CurrentTitleID.CallbackList.Attach(_CurrentTitleIDUpdateCallBack, _OnCurrentTitleIDUpdateCallBack);
    }

    private void removePropertyListener()
    {
        _RoleNameUpdateCallBack.End();
        _VIPLevelUpdateCallBack.End();
        _teamLevelUpdateCallBack.End();
        _FollowServantIdCallBack.End();
        _QiYuIDUpdateCallBack.End();
        _QiYuPointUpdateCallBack.End();
        _CurrentTitleIDUpdateCallBack.End();
    }

    private void OnClickOtherCharacterRoleInfo(GameObject go)
    {
        // A click with no selection only hides the container.
        if (mClickCharacterUnit == null)
        {
            HideOtherCharacter();
            return;
        }

        friendDetailComp.gameObject.SetActive(true);

        FriendRelationProperty info;
        info = new FriendRelationProperty();
        // FightPower is cast to uint to fit FriendRelationProperty; the other fields are copied
        // from the selected unit.
        info.FightPower = (uint)mClickCharacterUnit.PlayerProperty.FightPower;
        info.PlayerID = mClickCharacterUnit.PlayerProperty.PlayerID;
        info.PlayerLevel = mClickCharacterUnit.PlayerLevel;
        info.PlayerName = mClickCharacterUnit.PlayerName;
        info.ServantTemplateID = mClickCharacterUnit.PlayerProperty.ServantTemplateID;

        friendDetailComp.SetData(info);
    }

    private void _TaskBtnOnClick(GameObject go)
    {
        // Does nothing until the task function is unlocked for the player.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TASK))
            return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TASKS_VIEW, 1);
    }

    private void _HeroBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_SERVANT, 1);
    }

    private void OnClickBackToMainCity(GameObject go)
    {
        // Sets the global AI flag and clears UIStartProcess before starting the scene exit, then
        // closes this lobby window from the bottom bar.
        AIDecisionManager.GlobalExecAI = true;
        SceneLogicObjectManager.UIStartProcess = false;
        cGameChiefDispatcher.Instance.StartJiangHuLobbyExitScene();
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(AllWndInstance.Instance.JiangHuLobbyMainWndInstance);
    }

    private void OnWuDaoHuiBtnClick(GameObject go)
    {
        // After the unlock check, sends the player toward the NPC of the matching type instead of
        // opening a window; the two handlers below do the same.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WUDAO_FIGHT))
            return;
        MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_WUDAOHUIFIGHT);
    }

    private void OnCheLunZhanBtnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ROUND_FIGHT))
            return;
        MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_ROUNDFIGHT);
    }

    private void OnStoreBtnClick(GameObject go)
    {
        // The default shop type is set before the open call so the store starts on that shop.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_SWORD;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ARENASTORE, 1);
    }

    private void OnBangPaiBtnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FACTION))
            return;
        MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_FACTION);
    }

    private void OnJoyAreaClick(GameObject go, bool pressed)
    {
        if (pressed)
        {
            // On press, the joystick moves to the touch point, converted from screen to UI-camera
            // world space. Chat and tip panels hide while dragging and return on release.
            JoystickTransform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
            ChatComponent.gameObject.SetActive(false);
            TipInfoPanel.gameObject.SetActive(false);
            Joystick.HideJoyStick(false);
            Joystick.JianghuOnPress(pressed);
        }
        else
        {
            Joystick.HideJoyStick(true);
            Joystick.JianghuOnPress(pressed);
            ChatComponent.gameObject.SetActive(true);
            TipInfoPanel.gameObject.SetActive(true);
        }
    }

    private void _OnCurrentTitleIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Only a nonzero eventID inside the lobby space triggers a rebuild, which swaps in a new
        // character at the old position.
        if (eventID > 0 && GameWorld.Instance.IsJiangHuSpace())
        {
            var manualCharacter = cCharacterManager.Instance.Manual;
            // The position is read before DeactivedMe because CreateJiangHuMainCharacter replaces
            // Manual; the new Manual is then moved to the saved point.
            Vector3 position = manualCharacter.mWorldPosition;
            cCharacterManager.Instance.DeactivedMe(cCharacterManager.Instance.Manual);
            LocalPlayerControler.Instance.CreateJiangHuMainCharacter();
            cCharacterManager.Instance.Manual.SetPosition(position);
        }
    }

    private void _OnFollowServantIdCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        PlayerInfoComponent.OnFollowServantIdCallBack(eventID, node, oldObject);
    }

    private void _OnRoleNameUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        PlayerInfoComponent.OnRoleNameUpdateCallBack(eventID, node, oldObject);
        RefreshSelfAvatarInJiangHu();
    }

    /// <summary>
    /// Static so other code can call it without a panel. It rebuilds whenever a character exists
    /// and does not check the space, unlike the VIP handler.
    /// </summary>
    public static void RefreshSelfAvatarInJiangHu()
    {
        var manualCharacter = cCharacterManager.Instance.Manual;
        if (manualCharacter != null)
        {
            Vector3 position = manualCharacter.mWorldPosition;
            cCharacterManager.Instance.DeactivedMe(cCharacterManager.Instance.Manual);
            LocalPlayerControler.Instance.CreateJiangHuMainCharacter();
            cCharacterManager.Instance.Manual.SetPosition(position);
        }
    }

    private void _OnVIPLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The character is rebuilt only inside the open-world space and only when a current
        // character exists.
        var manualCharacter = cCharacterManager.Instance.Manual;
        if (manualCharacter != null && GameWorld.Instance.IsJiangHuSpace())
        {
            Vector3 position = manualCharacter.mWorldPosition;
            cCharacterManager.Instance.DeactivedMe(cCharacterManager.Instance.Manual);
            LocalPlayerControler.Instance.CreateJiangHuMainCharacter();
            cCharacterManager.Instance.Manual.SetPosition(position);
        }

        PlayerInfoComponent.OnVIPLevelUpdateCallBack(eventID, node, oldObject);
    }

    private void _OnTeamLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A new level can unlock functions, so the tip panel and every red point are recomputed.
        PlayerInfoComponent.OnTeamLevelUpdateCallBack(eventID, node, oldObject);
        TipInfoPanel.Refresh();
        updateTipView();
    }

    public void JustForTaskBtnRedPointTips()
    {
        // The task button's Tip child shows only when the task function is open and a task can be
        // collected; otherwise it is forced off.
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TASK,false))
        {
            bool isTaskCollectabe = AllWndInstance.Instance.TasksWndInstance.IsTaskCollectabe();
            TaskBtn.transform.Find("Tip").gameObject.SetActive(isTaskCollectabe);
        }
        else
        {
            TaskBtn.transform.Find("Tip").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes every red point and badge on the HUD. OnJudianTipUpdated and the level and QiYu
    /// point handlers call it, and so does Show. The level gift button's visibility is also set
    /// here from TimeLimitRechargeManger.
    /// </summary>
    public void updateTipView()
    {
        // The QiYu tip is on while the point count, read as int, is above zero.
        RedPoint.instance.SetTipCondition(TipCondition.QiYu, (int)Player.LocalPlayer.Property.QiYuPoint > 0);
        RedPoint.instance.SetTipCondition(TipCondition.WuDaoReward, AllWndInstance.Instance.WuDaoHuiWndInstance.HasRewardToCollect());
        JustForTaskBtnRedPointTips();
        HeroBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantOperateEnable());
        ChatComponent.updateMailTipView();
        ChatComponent.UpdateChatTipView();
        ChatComponent.updateHaoYouTipView();
        PlayerInfoComponent.UpdateVIPTip();
        CheckBackToCityEffect();
        TipInfoPanel.UpdateRedPoint();
        WuDaoHuiBtn.transform.Find("RedPoint").gameObject.SetActive(RedPoint.instance.GetTip(TipPos.WuDaoHui));
        CheLunZhanBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.CheLunZhanWnd.EnabledPoint());
        bool isNeedShowExternalCall = TimeLimitRechargeManger.Instance.IsNeedShowExternalCall();
        LevelLimitGfitBtn.SetActive(isNeedShowExternalCall);
    }

    /// <summary>
    /// When the current venture changes, mission info is reloaded. A dual-mission venture resets
    /// MissionManager.DualCountOnDualMission to 0, and any QiYuComp instance is redrawn.
    /// </summary>
    private void _OnQiYuIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (MissionManager.Instance != null)
        {
            MissionManager.Instance.UpdateMissionInfo();
            if (MissionManager.Instance.CurrentMission != null && MissionManager.Instance.CurrentMission.QiyuStruct != null &&
                MissionManager.Instance.CurrentMission.QiyuStruct.VentureType.Value == (int)QiYuDefine.QIYU_VentureType.QIYU_DUAL_MISSION)
            {
                MissionManager.DualCountOnDualMission = 0;
            }
            if (QiYuComp.Instance)
            {
                QiYuComp.Instance.Show();
            }
        }
    }

    private void _OnQiYuPointUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Requests a new venture task only when none is active and points remain. For example, ID
        // 0 with 2 points sends the request; ID 5 with 2 points does not.
        if ((uint)Player.LocalPlayer.Property.QiYuID == 0 && (uint)Player.LocalPlayer.Property.QiYuPoint != 0)
        {
            PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
        }
        updateTipView();
        if (QiYuComp.Instance)
        {
            QiYuComp.Instance.Show();
        }
    }

    /// <summary>
    /// Hides any detail panel left open and registers the character-click pair that Close
    /// unregisters, then refreshes mission info, red points and combat view.
    /// </summary>
    public override void Show()
    {
        base.Show();
        friendDetailComp.gameObject.SetActive(false);
        cInputCommandDist.Instance.RegisterClickCharacterorCallBack(OnClickCharacter, OnNotClickCharacter);
        RefreshInfo();
        updateTipView();
        PlayerInfoComponent.UpdateCombatView();
    }

    public override void Hide()
    {
        base.Hide();
        // The dialog manager is destroyed only when mInstance shows one exists; Close does the
        // same.
        if (WulinMasterDialogMgr.mInstance != null)
        {
            UnityEngine.GameObject.Destroy(WulinMasterDialogMgr.Instance);
        }
    }

    private void OnClickCharacter(iCharacterControllerBaseInterface controller)
    {
        // The clicked controller's UUID is looked up among remote players; an unknown one clears
        // the selection. A known one is stored and sent straight to the friend detail panel.
        var unit = RemoteSlavePlayerDataManager.Instance.GetPlayerUnit(controller.CharacterUUID);
        if (unit == null)
        {
            HideOtherCharacter();
            return;
        }

        mClickCharacterUnit = unit;

        OnClickOtherCharacterRoleInfo(null);
    }

    private void OnNotClickCharacter(iCharacterControllerBaseInterface controller)
    {
        HideOtherCharacter();
    }

    private void ShowOtherCharacter(RemoteSlavePlayerUnit unit)
    {
        mClickCharacterUnit = unit;
        OtherRoleInfoContainer.SetActive(true);

        Transform container = OtherRoleInfoContainer.transform;

        #region 玩家战力
        UILabel FightCapLabel = container.Find("FightCapContainer/FightCapLabel").GetComponent<UILabel>();
        // Fills the container's fight power, portrait, name and level labels from the unit, each
        // found by a fixed child path.
        FightCapLabel.text = unit.PlayerProperty.FightPower + "";
        #endregion

        #region 玩家头像
        UITexture IconTexture = container.Find("Icon").GetComponent<UITexture>();
        var templateid = (int)unit.PlayerProperty.ServantTemplateID;
        // The portrait uses the hero row keyed by ServantTemplateID. Its texture name is
        // "UINPCBIG_" followed by IconName, so an IconName of "A" gives "UINPCBIG_A".
        HeroStruct ht = ViSealedDB<HeroStruct>.Data(templateid);
        IconTexture.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", ht.IconName));
        #endregion

        #region 玩家名字
        UILabel RoleNameLabel = container.Find("RoleNameLabel").GetComponent<UILabel>();
        RoleNameLabel.text = unit.PlayerName;
        #endregion

        #region 玩家团队等级
        UILabel RoleLevelLabel = container.Find("RoleLevelLabel").GetComponent<UILabel>();
        RoleLevelLabel.text = unit.PlayerLevel + "";
        #endregion
    }

    private void HideOtherCharacter()
    {
        OtherRoleInfoContainer.SetActive(false);
        mClickCharacterUnit = null;
    }

    public void Close()
    {
        cInputCommandDist.Instance.UnRegisterClickCharacterorCallBack();
        if (WulinMasterDialogMgr.mInstance != null)
        {
            UnityEngine.GameObject.Destroy(WulinMasterDialogMgr.Instance);
        }
    }

    private void RefreshInfo()
    {
        // MissionManager is initialised with this object before its instance is read.
        MissionManager.Init(this.gameObject);
        if (MissionManager.Instance != null)
        {
            MissionManager.Instance.UpdateMissionInfo();
            // Opens the QiYu tab only when the current venture is a dual mission and the previous
            // space was a dual one.
            if (MissionManager.Instance.CurrentMission != null && MissionManager.Instance.CurrentMission.QiyuStruct != null &&
                MissionManager.Instance.CurrentMission.QiyuStruct.VentureType.Value == (int)QiYuDefine.QIYU_VentureType.QIYU_DUAL_MISSION
                && GameWorld.Instance.LastSpaceIsDual())
            {
                TipInfoPanel.OnQiYuTabClicked();
            }
        }
        // After the mission checks, asks JudianManager for offline rewards and messages, starts
        // the master dialog and initialises ChallengeXiaKeManager.
        JudianManager.Instance.RequestJudianOfflineReward();
        JudianManager.Instance.RequestSimpleMessage();
        WulinMasterDialogMgr.Instance.PlayMasterDialogTalk();
        ChallengeXiaKeManager.Init(this.gameObject);
    }

    public void PlayQiYuFinishCharacterEffect()
    {
        // Returns quietly when there is no local character or root to attach the effect to.
        if (cCharacterManager.Instance.Manual == null || cCharacterManager.Instance.Manual.Root == null)
            return;

        Transform target = cCharacterManager.Instance.Manual.Root.transform;
        GameObject effect = NGUITools.AddChild(target.gameObject, Effect_NPC_jiangli);
        effect.SetActive(true);

        Hashtable table = new Hashtable();
        table["go"] = effect;
        // The effect goes into a Hashtable under "go" and is destroyed by OnDelayedEffect 3
        // seconds later, with the timer tied to the UI root.
        DelayTimer.Add(NGUITools.GetRoot(this.gameObject), 3f, OnDelayedEffect, table, false);
    }

    void OnDelayedEffect(Hashtable table)
    {
        GameObject effect = table["go"] as GameObject;
        // Unity's null check also catches an effect already destroyed with its parent, so Destroy
        // runs only on a live object.
        if (effect != null)
        {
            Destroy(effect);
        }
    }

    public void ShowZiDongXunLuEffect(bool isShow)
    {
        Effect_zidongxunlu.SetActive(isShow);
    }

    private void CheckBackToCityEffect()
    {
        // The back-to-city effect shows only when QiYu points are 0 and no judian is left to
        // attack. With 0 points but one judian to attack, it stays hidden.
        var showEffect = (uint)Player.LocalPlayer.Property.QiYuPoint == 0 && !JudianManager.Instance.HasJudianToAttack();
        BackToMainCityEffect.SetActive(showEffect);
    }

    public void SwitchToGoldTip(int targetVipLevel, int gold)
    {
        // Pops the VIP tip child window, then fills it in gold mode with the target VIP level and
        // gold amount.
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
    }
}
