/*
 * Shows the local player's account panel: portrait, name with a server-prefixed ID, level and
 * experience, currencies, and two regenerating stats (Tili and JingLi) with countdowns to their
 * next point and to full. AddReference looks up every widget once and picks the TaiWan button row.
 * AddEventListener then wires the clicks and attaches property callbacks, so it must run after
 * AddReference, because it reads the fields that AddReference assigns. Show fills the view through
 * initView. After that, property callbacks and the per-second tick in Update keep the stat labels
 * current by way of shared counters such as m_tiliRestoreTimer. RemoveEventListener ends the
 * callbacks.
 */
using System.Collections;
using UnityEngine;

public class UIAccountInfoWndComponent : BaseWinPanel
{
    private GameObject CloseBtn;
    private GameObject ExitGameButton;
    private GameObject SystemSettingButton;

    #region collapseControllerPart

    private Transform JU_Buttons;
    private GameObject JU_UserCenterButton;
    private GameObject JU_SwitchAccountButton;
    private GameObject JU_SystemSettingButton;

    #endregion

    private GameObject ChangeNameButton;
    private GameObject TitleBtn;
    private GameObject TipPoint;

    private UITexture HeadTexture;
    private UILabel PlayerNameLabel;
    private UILabel LevelLabel;
    private UISlider ExpProgress;
    private UILabel ExpProgressLabel;
    private UILabel ServantCountLabel;
    private UILabel ServantMaxLevelLabel;
    private UILabel JinBiCountLabel;
    private UILabel YuanBaoCountLabel;
    private UILabel TiLiCountLabel;
    private UILabel GouYuCountLabel;
    private UILabel RemainingTimeLabel;
    private UILabel TotalRemainingTimeLabel;
    private UILabel UnionLabel;
    public UIChangeNameComponent changeNameComponent;

    #region TaiWanPart

    private Transform TaiWan_Buttons;
    private GameObject TaiWan_UserBindingButton; //账号绑定
    private GameObject TaiWan_CustomerServiceButton; //客服按钮 
    private GameObject TaiWan_ExitGameButton;
    private GameObject TaiWan_PrivacyButton;
    private GameObject TaiWan_SystemSettingButton;

    #endregion

    private UISprite BG;
    private UISprite BGAoChao;

    private UILabel JingLiCountLabel;
    private UILabel RemainingJingLiTimeLabel;
    private UILabel TotalRemainingJingLiTimeLabel;

    /// <summary>
    /// Handles passed to Attach in AddEventListener. The same instances are ended in
    /// RemoveEventListener, which detaches them, so each field must persist for the panel's
    /// lifetime.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _playerNameUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _actionPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _actionJingLiPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    #region BaseWinPanel Override

    public override void Show()
    {
        base.Show();

        // Asks for the player's union data when the panel opens. SetUnionName is the public entry
        // that writes the union name to its label.
        AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);

        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        // Once the controller reports IsInit, the lookups below are skipped, so widget references
        // are resolved only once per controller.
        if (null != _GetController())
            if (_GetController().IsInit == true)
                return;

        base.AddReference();

        BG = transform.Find("AnchorCenter/P_UIPanel/bg").GetComponent<UISprite>();
        BGAoChao = transform.Find("AnchorCenter/P_UIAoCao/AoChao").GetComponent<UISprite>();

        // Fixed sizes and positions for the background sprites are set in code, overriding
        // whatever the prefab holds.
        BG.height = 580;
        BG.gameObject.transform.localPosition = new Vector3(-144, -15, 0);

        BGAoChao.height = 480;
        BGAoChao.gameObject.transform.localPosition = new Vector3(0, -50, 0);

        CloseBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        
        ExitGameButton = transform.Find("AnchorCenter/Content/ExitGameButton").gameObject;
        SystemSettingButton = transform.Find("AnchorCenter/Content/SystemSettingButton").gameObject;
        

        JU_Buttons = transform.Find("AnchorCenter/Content/JU_Buttons");
        TaiWan_Buttons = transform.Find("AnchorCenter/Content/TaiWan_Buttons");

        // The button rows are set up only when both containers exist. The TaiWan row is then
        // shown, and the JU row and the standalone exit and settings buttons are hidden, so only
        // the TaiWan buttons are reachable.
        if (null != JU_Buttons && null != TaiWan_Buttons)
        {
            JU_UserCenterButton = JU_Buttons.Find("JU_UserCenterButton").gameObject;
            JU_SwitchAccountButton = JU_Buttons.Find("JU_SwitchAccountButton").gameObject;
            JU_SystemSettingButton = JU_Buttons.Find("JU_SystemSettingButton").gameObject;

            TaiWan_UserBindingButton = TaiWan_Buttons.Find("TaiWan_UserBindingButton").gameObject;
            TaiWan_CustomerServiceButton = TaiWan_Buttons.Find("TaiWan_CustomerServiceButton").gameObject;
            TaiWan_ExitGameButton = TaiWan_Buttons.Find("TaiWan_ExitGameButton").gameObject;
            TaiWan_PrivacyButton = TaiWan_Buttons.Find("TaiWan_PrivacyButton").gameObject;
            TaiWan_SystemSettingButton = TaiWan_Buttons.Find("TaiWan_SystemSettingButton").gameObject;


            #region 是否显示界面
            TaiWan_Buttons.gameObject.SetActive(true);
            JU_Buttons.gameObject.SetActive(false);
            ExitGameButton.SetActive(false);
            SystemSettingButton.SetActive(false);
            #endregion
        }

        ChangeNameButton = transform.Find("AnchorCenter/Content/ChangeNameButton").gameObject;
        TitleBtn = transform.Find("AnchorCenter/Content/TitleBtn").gameObject;
        TipPoint = transform.Find("AnchorCenter/Content/TitleBtn/Tip").gameObject;


        HeadTexture = transform.Find("AnchorCenter/Content/HeadContainer/HeadTexture").GetComponent<UITexture>();
        PlayerNameLabel = transform.Find("AnchorCenter/Content/PlayerNameLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("AnchorCenter/Content/LevelLabel").GetComponent<UILabel>();
        ExpProgress = transform.Find("AnchorCenter/Content/ExpProgress/ProgressBar").GetComponent<UISlider>();
        ExpProgressLabel = transform.Find("AnchorCenter/Content/ExpProgress/Label").GetComponent<UILabel>();
        ServantCountLabel = transform.Find("AnchorCenter/Content/ServantCountLabel").GetComponent<UILabel>();
        ServantMaxLevelLabel = transform.Find("AnchorCenter/Content/ServantMaxLevelLabel").GetComponent<UILabel>();
        JinBiCountLabel = transform.Find("AnchorCenter/Content/Jinbi/CountLabel").GetComponent<UILabel>();
        YuanBaoCountLabel = transform.Find("AnchorCenter/Content/Yuanbao/CountLabel").GetComponent<UILabel>();
        TiLiCountLabel = transform.Find("AnchorCenter/Content/Tili/CountLabel").GetComponent<UILabel>();
        GouYuCountLabel = transform.Find("AnchorCenter/Content/Gouyu/CountLabel").GetComponent<UILabel>();
        TotalRemainingTimeLabel = transform.Find("AnchorCenter/Content/TotalRemainingTimeLabel").GetComponent<UILabel>();
        RemainingTimeLabel = transform.Find("AnchorCenter/Content/RemainingTimeLabel").GetComponent<UILabel>();
        changeNameComponent = transform.Find("AnchorCenter/PopWndForChangeName").GetComponent<UIChangeNameComponent>();

        JingLiCountLabel = transform.Find("AnchorCenter/Content/JingLi/CountLabel").GetComponent<UILabel>();
        RemainingJingLiTimeLabel = transform.Find("AnchorCenter/Content/RemainingJingLiTimeLabel").GetComponent<UILabel>();
        TotalRemainingJingLiTimeLabel = transform.Find("AnchorCenter/Content/TotalRemainingJingLiTimeLabel").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(ExitGameButton).onClick = OnClickExitGame;
        UIEventListener.Get(SystemSettingButton).onClick = OnClickSystemSetting;
        UIEventListener.Get(ChangeNameButton).onClick = OnClickChangeName;
        UIEventListener.Get(TitleBtn).onClick = _TitleBtnOnClick;


        if (null != JU_Buttons && null != TaiWan_Buttons)
        {
            UIEventListener.Get(JU_UserCenterButton).onClick = OnClickJU_UserCenterButton;
            UIEventListener.Get(JU_SwitchAccountButton).onClick = OnClickJU_SwitchAccountButton;
            // The settings buttons in both rows and the standalone one share OnClickSystemSetting.
            // The exit buttons likewise share OnClickExitGame.
            UIEventListener.Get(JU_SystemSettingButton).onClick = OnClickSystemSetting;
        }
        if (null != TaiWan_Buttons)
        {
            #region TaiWanPart

            UIEventListener.Get(TaiWan_UserBindingButton).onClick = OnClickTaiWan_UserBindingButton; //账号绑定
            UIEventListener.Get(TaiWan_CustomerServiceButton).onClick = OnClickTaiWan_CustomerServiceButton; //客服按钮 
            UIEventListener.Get(TaiWan_ExitGameButton).onClick = OnClickExitGame;
            UIEventListener.Get(TaiWan_PrivacyButton).onClick = OnClickTaiWan_PrivacyButton;
            UIEventListener.Get(TaiWan_SystemSettingButton).onClick = OnClickSystemSetting;

            #endregion
        }

        ((ViEventAsynList<ViReceiveDataNode, object>)(ViEventList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.Tili.CallbackList).Attach(_actionPointUpdateCallBack, UpdateTili);
        ((ViEventAsynList<ViReceiveDataNode, object>)(ViEventList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.RoleName.CallbackList).Attach(_playerNameUpdateCallback, UpdatePlayerName);
        ((ViEventAsynList<ViReceiveDataNode, object>)(ViEventList<ViReceiveDataNode, object>)Player.LocalPlayer.Property.JingLi.CallbackList).Attach(_actionJingLiPointUpdateCallBack, UpdateJingli);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ending all three handles stops property updates from reaching the panel once it stops
        // listening.
        _actionPointUpdateCallBack.End();
        _playerNameUpdateCallback.End();
        _actionJingLiPointUpdateCallBack.End();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    #endregion

    #region Public Interface

    public void SetUnionName(string unionName)
    {
        // The label is looked up again on every call rather than cached in AddReference, so this
        // works even before AddReference has run.
        UnionLabel = transform.Find("AnchorCenter/Content/SociatyLabel").GetComponent<UILabel>();
        UnionLabel.text = unionName;
    }

    #endregion

    #region Private Helper

    private void initView()
    {
        // Fallback hero data ID used when FollowServantId is 0 or less. The chosen hero's IconName
        // selects the portrait texture.
        int followServantDataID = 1001;
        if (Player.LocalPlayer.Property.FollowServantId.Value > 0)
        {
            followServantDataID = (int)Player.LocalPlayer.Property.FollowServantId.Value;
        }
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(followServantDataID);
        HeadTexture.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_" + hero.IconName);
        UpdatePlayerName(0u, null, null);
        LevelLabel.text = string.Format("Lv.{0}", Player.LocalPlayer.Property.Level.Value);
        LevelStruct LevelData = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);
        // At or above the team level cap, the bar is pinned full and a fixed text replaces the
        // numbers, so LevelData.TeamExp is never divided into. Below the cap, exp 250 of 1000
        // gives the label "250/1000" and a bar value of 0.25. The float cast keeps the ratio from
        // truncating to 0.
        if (Player.LocalPlayer.Property.Level.Value >= ConstValue.TeamLevelMax.Value)
        {
            ExpProgressLabel.text = ViSealedDB<UITextStruct>.Data(107340).Name;
            ExpProgress.value = 1;
        }
        else
        {
            ExpProgressLabel.text = Player.LocalPlayer.Property.Exp.Value + "/" + LevelData.TeamExp;
            ExpProgress.value = (float)Player.LocalPlayer.Property.Exp.Value/LevelData.TeamExp;
        }
        ServantCountLabel.text = Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count.ToString();
        // Shows the player's level in the servant max level label.
        ServantMaxLevelLabel.text = Player.LocalPlayer.Property.Level.Value.ToString();
        JinBiCountLabel.text = Player.LocalPlayer.Property.JinBi.Value.ToString();
        YuanBaoCountLabel.text = Player.LocalPlayer.Property.YuanBao.Value.ToString();
        // The GouYu label is filled from the XianYu property.
        GouYuCountLabel.text = Player.LocalPlayer.Property.XianYu.Value.ToString();
        // Both stat refreshes are called with eventID 0, which seeds the current, max and
        // countdown fields that Update then ticks down.
        UpdateTili(0u, null, null);
        UpdateJingli(0u, null, null);
        // The title button's tip dot is visible only while LastRewardTitleId is positive.
        TipPoint.SetActive(AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId > 0);
    }

    private void UpdatePlayerName(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        #region RoleID ======>  UI  计算


        // The 64-bit player ID is split. Bits 40 to 55 give the server ID and the low 40 bits give
        // the UID. The UID is left-padded with zeros to 5 digits, then appended directly after the
        // server ID. For example, server 3 with UID 42 yields "ID:300042". A UID of 5 or more
        // digits gets no padding.
        int serverID = (int) ((Player.LocalPlayer.ID >> 40) & 0xffff);
        long UID = (long) ((Player.LocalPlayer.ID) & 0xffffffffff);
        int length = UID.ToString().Length;
        string lengthTmp = string.Empty;
        for (int i = 5 - length; i > 0; i--)
        {
            lengthTmp += "0";
        }

        PlayerNameLabel.text = FontColor.Golden + (string) Player.LocalPlayer.Property.RoleName + "\r\n(ID:" +
                                serverID.ToString() + lengthTmp + UID.ToString() + ")";

        #endregion
        // Only a non-zero eventID shows the touch notice. initView passes 0, so the first fill is
        // silent, and only calls with a non-zero eventID, such as the RoleName callback, announce
        // the change.
        if (eventID > 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100580).Name);
        }
    }

    private void Update()
    {
        // Unscaled time keeps the countdown running at real speed regardless of Time.timeScale.
        // Subtracting 1 rather than resetting keeps the fractional remainder. For example, an
        // accumulator at 1.3 becomes 0.3, so ticks do not drift.
        m_secondTimer += Time.unscaledDeltaTime;
        if (m_secondTimer >= 1.0f)
        {
            m_secondTimer--;
            m_tiliRestoreTimer--;
            // When the countdown reaches zero, the stat is re-read from the player property. If
            // the next recover time has not moved yet, the clamp in UpdateTiliInfo holds the timer
            // at 0, and this re-read repeats every second until it does.
            if (m_tiliRestoreTimer <= 0)
            {
                UpdateTili(0u, null, null);
            }

            UpdateTiliInfo();
        }

        // The JingLi countdown runs on its own accumulator, with the same carry-over logic as the
        // Tili one above.
        m_JinglisecondTimer += Time.unscaledDeltaTime;
        if (m_JinglisecondTimer >= 1.0f)
        {
            m_JinglisecondTimer--;
            m_JingliRestoreTimer--;
            if (m_JingliRestoreTimer <= 0)
            {
                UpdateJingli(0u, null, null);
            }

            UpdateJingliInfo();
        }
    }

    private void UpdateTili(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Returns without touching the labels when the local player or its properties are absent.
        // This matters because the method is also reached from Update and from property callbacks.
        if (Player.LocalPlayer == null || Player.LocalPlayer.Property == null)
            return;
        LevelStruct levelData = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);
        m_curTili = Player.LocalPlayer.Property.Tili.Value;
        m_maxTili = levelData.StrengthMax;
        TiLiCountLabel.text = string.Format("{0}/{1}", m_curTili, m_maxTili);
        if (m_curTili < m_maxTili)
        {
            // The time until the next recovery is the stored next recover time minus
            // ViTimerInstance.Time1970, divided by 100. The result is the value Update decrements
            // once per second and TimeFormat renders as seconds. When the stat is full, the
            // countdown is 0.
            m_tiliRestoreTimer = (int)(Player.LocalPlayer.Property.TiliNextRecoverTime.Value - ViTimerInstance.Time1970) /100;
        }
        else
        {
            m_tiliRestoreTimer = 0;
        }
        UpdateTiliInfo();
    }

    /// <summary>
    /// Splits a second count into zero-padded hours, minutes and seconds. For example, 3725 gives
    /// second 5 and minute 62, which becomes hour 1 and minute 2, so the result is "01:02:05".
    /// Hours of 100 or more print with more than two digits.
    /// </summary>
    private string TimeFormat(int totalSeconds)
    {
        int hour = 0;
        int minute = 0;
        int second = 0;

        second = totalSeconds % 60;
        minute = totalSeconds / 60;
        hour = minute / 60;
        minute = minute % 60;
        string strSecond = string.Empty;
        string strMinute = string.Empty;
        string strHour = string.Empty;

        if (second < 10)
        {
            strSecond = "0" + second.ToString();
        }
        else
        {
            strSecond = second.ToString();
        }
        if (minute < 10)
        {
            strMinute = "0" + minute.ToString();
        }
        else
        {
            strMinute = minute.ToString();
        }
        if (hour < 10)
        {
            strHour = "0" + hour.ToString();
        }
        else
        {
            strHour = hour.ToString();
        }
        return strHour + ":" + strMinute + ":" + strSecond;
    }

    private void UpdateTiliInfo()
    {
        // Clamps a countdown that Update has pushed below zero, so the label never shows a
        // negative time.
        if (m_tiliRestoreTimer < 0)
        {
            m_tiliRestoreTimer = 0;
        }
        RemainingTimeLabel.text = ViSealedDB<UITextStruct>.Data(100590).Name + TimeFormat(m_tiliRestoreTimer) + ViSealedDB<UITextStruct>.Data(100591).Name;
        if (m_maxTili > m_curTili)
        {
            // Time to full is the remaining time for the next point plus 300 for each further
            // missing point. For example, current 10, max 13 and a countdown of 120 give 120 + 300
            // × 2 = 720, shown as "00:12:00". When full, the other text pair is used with the
            // countdown alone.
            TotalRemainingTimeLabel.text = ViSealedDB<UITextStruct>.Data(100600).Name +
                                           TimeFormat(m_tiliRestoreTimer + 300*(m_maxTili - m_curTili - 1)) + ViSealedDB<UITextStruct>.Data(100601).Name;
        }
        else
        {
            TotalRemainingTimeLabel.text = ViSealedDB<UITextStruct>.Data(100610).Name + TimeFormat(m_tiliRestoreTimer) + ViSealedDB<UITextStruct>.Data(100611).Name;
        }
    }

    private void OnClickJU_UserCenterButton(GameObject go)
    {
    }

    private void OnClickJU_SwitchAccountButton(GameObject go)
    {
    }

    private void OnClickExitGame(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        // Opens the shared alert with title and body texts from UIText entries 1363 and 1364,
        // passing 3 as its type argument. OnConfirmLogout receives the user's choice.
        AllWndInstance.Instance.AlertWndInstance.SetData(ActivityHelper.GetStrFromUITextStruct(1363), //'退出游戏'
            ActivityHelper.GetStrFromUITextStruct(1364),
            3,
            OnConfirmLogout);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1.0f);
    }

    private void OnConfirmLogout(int action, ArrayList callbackData)
    {
        // Only action 1 logs out. Neutral characters and the battle ship skill state are cleared
        // before switching to LOGOUTSTATE, so none of that state carries into the next session.
        if (action == 1)
        {
            cCharacterManager.Instance.ReleaseAllNeutralCharacter();

            BattleShipSkillMgr.Instance.OnFightFriendShip.Clear();
            BattleShipSkillMgr.Instance.GetEnemyShipSkill().Clear();
            BattleShipSkillMgr.Instance.ReSetOnfightSkill();
            BattleShipSkillMgr.Instance.ReSetOnfightEnemySkill();


            cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
        }
    }


    private void OnClickSystemSetting(GameObject go)
    {
        // Backs out of this panel through the parent controller, then opens the player settings
        // child in its place. The title button handler below uses the same Back-then-switch order.
        var _viewCtrl = _GetController().GetParent();
        _viewCtrl.Back();
        _viewCtrl.SwitchToChild(WndModuleDefine.WNDMODULE.WND_PLAYERSET);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1.0f);
    }

    private void OnClickChangeName(GameObject go)
    {
        changeNameComponent.Show();
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }

    private void _TitleBtnOnClick(GameObject go)
    {
        var _viewCtrl = _GetController().GetParent();
        _viewCtrl.Back();
        _viewCtrl.SwitchToChild(WndModuleDefine.WNDMODULE.WND_TITLE);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1.0f);
    }

    #region TaiWanPart

    private void OnClickTaiWan_UserBindingButton(GameObject go)
    {
        // Hands account binding to TaiWanGameSdk. Nothing on this panel changes afterwards.
        TaiWanGameSdk.bindAccount();
    }

    private void OnClickTaiWan_CustomerServiceButton(GameObject go)
    {
        // Passes the selected server's ID, formatted as a string, and the role name to the SDK's
        // reporter.
        TaiWanGameSdk.UIReporter(
            string.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID),
            Player.LocalPlayer.Property.RoleName.Value);
    }

    private void OnClickTaiWan_PrivacyButton(GameObject go)
    {
        Application.OpenURL("http://www.gamepublisher.example/aboutus/privacy");
    }

    #endregion

    #region Account Button

    public void SwitchToGoldTip(int targetVipLevel, int gold)
    {
        // Pops the VIP tip child from the account info window first, then gives the tip window its
        // gold type, target VIP level and gold amount.
        AllWndInstance.Instance.UIAccountInfoWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
    }

    #endregion

    private void UpdateJingli(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (Player.LocalPlayer == null || Player.LocalPlayer.Property == null)
            return;
        LevelStruct levelData = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);
        m_curJingli = Player.LocalPlayer.Property.JingLi.Value;
        // JingLi mirrors UpdateTili. The maximum comes from the level's JinliMax, and the
        // countdown is derived from JingLiNextRecoverTime in the same way.
        m_maxJingli = levelData.JinliMax;
        JingLiCountLabel.text = string.Format("{0}/{1}", m_curJingli, m_maxJingli);
        if (m_curJingli < m_maxJingli)
        {
            m_JingliRestoreTimer = (int)(Player.LocalPlayer.Property.JingLiNextRecoverTime.Value - ViTimerInstance.Time1970) / 100;
        }
        else
        {
            m_JingliRestoreTimer = 0;
        }
        UpdateJingliInfo();
    }

    private void UpdateJingliInfo()
    {
        if (m_JingliRestoreTimer < 0)
        {
            m_JingliRestoreTimer = 0;
        }
        RemainingJingLiTimeLabel.text = ViSealedDB<UITextStruct>.Data(107370).Name + TimeFormat(m_JingliRestoreTimer) + ViSealedDB<UITextStruct>.Data(107371).Name;
        if (m_maxJingli > m_curJingli)
        {
            // Time to full uses JinliRecoverInterval divided by 100 as the per-point interval in
            // place of Tili's fixed 300. The int cast applies before the division. For example, an
            // interval of 60000 gives 600 per missing point beyond the next one.
            TotalRemainingJingLiTimeLabel.text = ViSealedDB<UITextStruct>.Data(107372).Name +
                                           TimeFormat(m_JingliRestoreTimer + (int)ConstValue.JinliRecoverInterval/100 * (m_maxJingli  - m_curJingli  - 1)) + ViSealedDB<UITextStruct>.Data(107373).Name;
        }
        else
        {
            TotalRemainingJingLiTimeLabel.text = ViSealedDB<UITextStruct>.Data(107374).Name + TimeFormat(m_JingliRestoreTimer) + ViSealedDB<UITextStruct>.Data(107375).Name;
        }
    }
    
    /// <summary>
    /// Seconds left until the next Tili point. It is 0 when Tili is full, and it is decremented
    /// once per second by Update.
    /// </summary>
    private int m_tiliRestoreTimer = 0;
    /// <summary>
    /// Accumulates unscaled frame time. A whole second is consumed from it each time a tick fires.
    /// </summary>
    private float m_secondTimer = 0f;
    private int m_curTili = 0;
    private int m_maxTili = 0;
    private ulong m_nextTimeStamp = 0;


    private int m_JingliRestoreTimer = 0;
    private float m_JinglisecondTimer = 0f;
    private int m_curJingli = 0;
    private int m_maxJingli = 0;
    private ulong m_JinglinextTimeStamp = 0;

    #endregion
}
