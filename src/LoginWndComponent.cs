/*
 * Runs the login sub-panel of a Unity UI. On Start it builds the server list from config rows and
 * from a JSON string already held by MiscUpdater, merges both into the lists and dictionary on
 * AllWndInstance.Instance.LoginWndInstance, and refreshes the server, welcome, enter-button and
 * version labels. The enter button goes through the SDK login when an SDK is present. Without one,
 * ContinueLogin posts the guest or saved credentials as JSON to the login server; ContinueReg does
 * the same for registration. Both coroutines use the static LoginNetWorkStateTip.isConnection flag
 * to turn away a second request while one is pending, and on status "1" they save the account and
 * call GameApplication.Instance.Login with the returned token.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

using UnityEngine;
using LitJson;

/// <summary>
/// Sub-panel of LoginWnd. Most of the state it reads and writes lives on the shared
/// LoginWndInstance: currentAccount, currentPassword, selectedServer, listLocal, listDownload,
/// listAll and dictServer. The handlers wired in AddEventListener and the labels filled in Show use
/// the objects AddReference looks up, so AddReference has to run first.
/// </summary>
public class LoginWndComponent : BaseSubPanelComp
{
    /// <summary>
    /// Static, so it is shared by every instance of this panel and outlives any one of them.
    /// HideWelcomeLabel stores the inverse of its argument. RefreshWelcomeLabelView and
    /// showLoginInfo both keep the welcome label inactive while this is true.
    /// </summary>
    private static bool IsHideWelcomeLabel = false;
    private const float MaxConnectionTimeOut = 5.0f;

    /// <summary>
    /// All the UI references below are assigned in AddReference from transform paths. A path that
    /// no longer exists makes the lookup there fail before any handler can be wired.
    /// </summary>
    UILabel _welcomeLabel;
    UILabel _serverInfoLabel;
    UILabel _accountInfoLabel;
    GameObject _goBtnServerList;
    GameObject _goBtnEnterGame;
    GameObject _goBtnRegister;
    GameObject _goBtnSwitchAccount;
    GameObject _goBtnAccountManage;
    UILabel _versionText;
    UILabel _enterButtonLabel;

    UnityEngine.GameObject btnShowNotice;

    UnityEngine.GameObject funFunBtns;

    UnityEngine.GameObject YsPanel;

    UnityEngine.GameObject QQLogin;

    UnityEngine.GameObject WeChat;

    UnityEngine.GameObject btnBindGuest;

    UnityEngine.GameObject btnDelayBind;

    UnityEngine.GameObject btnCloseBindTip;

    UnityEngine.GameObject btnAccountBindGuest;

    UnityEngine.GameObject btnAccountChange;

    UnityEngine.GameObject btnCloseAccountTip;

    /// <summary>
    /// Assigned only in Start's debug branch. CreateOldAccount uses it, and the button that calls
    /// CreateOldAccount is wired in that same branch.
    /// </summary>
    UnityEngine.GameObject goAccountLoginWndOld;

    bool bIsTimeOut;

    void Start(){
        // debugDisplay is the inverse of PublishVersion.OnlyDisplayOutNetDebugServer. When it is
        // true, the legacy start and create buttons are activated and wired to LoginOld and
        // CreateOldAccount.
        bool debugDisplay = false;
        if (!PublishVersion.OnlyDisplayOutNetDebugServer) debugDisplay = true;

        if (debugDisplay)
        {
            transform.Find("StartGameButton2").gameObject.SetActive(true);
            transform.Find("CreateOld").gameObject.SetActive(true);
            // Looked up as a sibling under this panel's parent, not as a child of this panel.
            goAccountLoginWndOld = transform.parent.Find("AccountLoginWndOld").gameObject;
            UIEventListener.Get(transform.Find("StartGameButton2").gameObject).onClick = LoginOld;
            UIEventListener.Get(transform.Find("CreateOld").gameObject).onClick = CreateOldAccount;
        }

        // 直接进入游戏不需要这里
        if (Application.isEditor || !PublishVersion.OnlyDisplayOutNetDebugServer){
            // Outside the editor, and with OnlyDisplayOutNetDebugServer set, listLocal is not
            // rebuilt here. requestServerList below still merges whatever listLocal holds into
            // listAll.
            prepareLocalServerList();
            // RecoverData runs here on local data only. It runs again at the end of
            // requestServerList, after the downloaded servers have been merged.
            AllWndInstance.Instance.LoginWndInstance.RecoverData();
        }

        // While an SDK auto-login is pending, the enter button is hidden. AllowLoginGame turns it
        // back on; autoLoginSDK schedules that one second after calling AutoLogin.
        if (SDKManager.Instance.HasSdk() && SDKManager.Instance.mIsNeedAutoLogin && !SDKManager.Instance.IsLogin())
        {
            _goBtnEnterGame.SetActive(false);
        }

        // Runs on every Start in every build. It parses the string MiscUpdater has already stored
        // and makes no request of its own.
        requestServerList();

        // When RenderQualityManager.Memory is 0, an alert appears after one second. Its confirm
        // callback is OnConfirmReconnect, which ends the game.
        if (RenderQualityManager.Memory == 0)
        {
            StartCoroutine(DelayToPromptAndroidLowendDeviceAsync());
        }
    }

    void autoLoginSDK(){
        SDKManager.Instance.AutoLogin();
        // Invoke looks the method up by its name string, so renaming AllowLoginGame would stop the
        // button from ever coming back, with no compile error.
        Invoke("AllowLoginGame", 1.0f);
    }

    public void AllowLoginGame()
    {
        _goBtnEnterGame.SetActive(true);
    }

    /// <summary>
    /// Waits one second of real time by yielding a frame at a time. Time.realtimeSinceStartup
    /// ignores Time.timeScale, so a paused game still waits exactly one second. It then shows an
    /// alert built from text row 30002, with no callbacks.
    /// </summary>
    IEnumerator DelayToPromptLowendDeviceAsync()
    {
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < 1.0f)
        {
            yield return null;
        }

        string strTitle = ViSealedDB<UITextStruct>.Data(30002).Note;
        string strNotify = ViSealedDB<UITextStruct>.Data(30002).Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(strTitle, strNotify, 1, null, null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);

        yield return new UnityEngine.AsyncOperation();
    }

    /// <summary>
    /// Same one-second real-time wait as the method above. The alert uses text row 30003 and passes
    /// OnConfirmReconnect as the confirm callback.
    /// </summary>
    IEnumerator DelayToPromptAndroidLowendDeviceAsync()
    {
        float startTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - startTime < 1.0f)
        {
            yield return null;
        }

        string strTitle = ViSealedDB<UITextStruct>.Data(30003).Note;
        string strNotify = ViSealedDB<UITextStruct>.Data(30003).Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(strTitle, strNotify, 1, OnConfirmReconnect, null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);

        yield return new UnityEngine.AsyncOperation();
    }

    /// <summary>
    /// Ignores both arguments and always calls GameEnd.
    /// </summary>
    void OnConfirmReconnect(int action, ArrayList callBackData = null)
    {
        cGameChiefDispatcher.Instance.GameEnd();
    }

    public override void Show()
    {
        base.Show();

        // 经常操作这个页面的时候，把寻路箭头隐藏掉
        WayPointSearch.HideArrow();

        // showLoginInfo runs on every Show, so the server label, welcome text, enter-button label
        // and version text are rebuilt each time the panel appears.
        showLoginInfo();

        if (AllWndInstance.Instance.LoginWndInstance.IsShowMovie)
        {
            // The flag is cleared before the coroutine starts, so a second Show does not replay
            // the movie until someone sets IsShowMovie again.
            AllWndInstance.Instance.LoginWndInstance.IsShowMovie = false;
            StartCoroutine(SlowPlayMovie());
        }
    }

    IEnumerator SlowPlayMovie()
    {
        // Yielding an int only resumes on the next frame, so AutoLogin runs one frame after
        // PlayMovie is called.
        cMainCameraManager.PlayMovie();
        // 时间太短，会被播放动画覆盖
        yield return 1;
        SDKManager.Instance.AutoLogin();
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // ServicePointManager.DefaultConnectionLimit is a process-wide System.Net setting for
        // concurrent connections per endpoint. Setting it here affects every System.Net client in
        // the app, not just this panel.
        ServicePointManager.DefaultConnectionLimit = 200;

        // These paths are relative to this panel. The switch-account label and the register and
        // manage buttons sit under FunBtns; the version label sits under AnchorBottomRight.
        _welcomeLabel = transform.Find("LoginStateLabel").GetComponent<UILabel>();
        _serverInfoLabel = transform.Find("ServerListButton/Label").GetComponent<UILabel>();
        _accountInfoLabel = transform.Find("FunBtns/SwitchAccountButton/Label").GetComponent<UILabel>();
        _goBtnServerList = transform.Find("ServerListButton").gameObject;
        _goBtnEnterGame = transform.Find("StartGameButton").gameObject;
        _enterButtonLabel = _goBtnEnterGame.transform.Find("Label").GetComponent<UILabel>();
        _goBtnRegister = transform.Find("FunBtns/RegisterButton").gameObject;
        _goBtnSwitchAccount = transform.Find("FunBtns/SwitchAccountButton").gameObject;
        _goBtnAccountManage = transform.Find("FunBtns/AccountManageButton").gameObject;
        _versionText = transform.Find("AnchorBottomRight/VersionText").GetComponent<UILabel>();
        btnShowNotice = transform.Find("NoticeButton/ShowNoticeButton").gameObject;
        funFunBtns = transform.Find("FunBtns").gameObject;

        // BindGuestTip has bind, close and delay buttons. AccountBindGuestTip has bind,
        // change-account and close buttons. Each button gets its own handler in AddEventListener.
        btnBindGuest = transform.Find("BindGuestTip/btn_BindAccount").gameObject;
        btnCloseBindTip = transform.Find("BindGuestTip/btn_Close").gameObject;
        btnDelayBind = transform.Find("BindGuestTip/btn_Delay").gameObject;
        btnAccountBindGuest = transform.Find("AccountBindGuestTip/btn_BindAccount").gameObject;
        btnAccountChange = transform.Find("AccountBindGuestTip/btn_ChangeAccount").gameObject;
        btnCloseAccountTip = transform.Find("AccountBindGuestTip/btn_Close").gameObject;
    }

    void appendDebugInfo(string info)
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Each onClick is assigned, not added to, so calling AddEventListener again replaces the
        // handlers instead of making them fire twice.
        UIEventListener.Get(_goBtnServerList).onClick = _OnBtnServerListClicked;
        UIEventListener.Get(_goBtnEnterGame).onClick = _OnBtnEnterGameClicked;
        UIEventListener.Get(_goBtnRegister).onClick = _OnBtnRegisterClicked;
        UIEventListener.Get(_goBtnSwitchAccount).onClick = _OnBtnSwitchAccountClicked;
        UIEventListener.Get(_goBtnAccountManage).onClick = _OnBtnAccountManageClicked;
        UIEventListener.Get(btnShowNotice).onClick = onShowNoticeButtonClicked;

        UIEventListener.Get(btnBindGuest).onClick = OnClick_btnBindAccount;
        UIEventListener.Get(btnCloseBindTip).onClick = OnClick_btnCloseBindTip;
        UIEventListener.Get(btnDelayBind).onClick = OnClick_btnDelayBind;
        UIEventListener.Get(btnAccountBindGuest).onClick = OnClick_btnAccountBindGuest;
        UIEventListener.Get(btnAccountChange).onClick = OnClick_btnAccountChange;
        UIEventListener.Get(btnCloseAccountTip).onClick = OnClick_btnCloseAccountTip;
    }

    /// <summary>
    /// Closes both tips first. If the last role level is 30 or more, the delay is refused with
    /// notice 107320 and no login is sent. For example, level 30 only shows the notice, while level
    /// 29 falls through and posts a guest login.
    /// </summary>
    void OnClick_btnDelayBind(GameObject go) {
        transform.Find("AccountBindGuestTip").gameObject.SetActive(false);
        transform.Find("BindGuestTip").gameObject.SetActive(false);

        if (LoginWnd.GetLastRoleLevel() >= 30) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string delayTipStr = ViSealedDB<UITextStruct>.GetData(107320).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, delayTipStr);
            return;
        }

        // Guest payload: username and device both come from GetGuestAccount, and yk is "1". This
        // is the same dictionary _EnterGame builds for an empty account.
        ContinueLogin(this, new Dictionary<string, string>() {
            {"username", LoginWnd.GetGuestAccount()},
            {"pass", LoginWnd.GetGuestPassword()},
            {"device", LoginWnd.GetGuestAccount()},
            {"channel", "26"},
            {"yk", "1"},
            {"idfa",Main.instance.IDFA},
            {"bundleid",Main.instance.iOSBundleID},
            {"sdkname",SDKManager.GetSDKName(false)},
            {"serverid",selectedServerID.ToString()},
            {"version",cGameChiefDispatcher.AppVersion}
        });
    }

    void OnClick_btnCloseAccountTip(GameObject go) {
        transform.Find("AccountBindGuestTip").gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes both tips, then switches the LoginWnd to the account-login sub-panel.
    /// </summary>
    void OnClick_btnAccountChange(GameObject go) {
        transform.Find("AccountBindGuestTip").gameObject.SetActive(false);
        transform.Find("BindGuestTip").gameObject.SetActive(false);
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.accountLoginComp.PanelIndex);
    }

    void OnClick_btnAccountBindGuest(GameObject go) {
        // Opens the register sub-panel without hiding either tip. OnClick_btnBindAccount opens the
        // same panel but hides both tips first.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.registerComp.PanelIndex);
    }

    public void SetWelcomeInfo(uint defaultServerId)
    {
    }

    /// <summary>
    /// A successful login hides the switch-account button; a failed one shows it again.
    /// </summary>
    public void LoginSuccess(bool isSuccess)
    {
        if (isSuccess)
        {
            _goBtnSwitchAccount.SetActive(false);
        }
        else
        {
            _goBtnSwitchAccount.SetActive(true);
        }
    }

    public void _OnBtnServerListClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.serverSelectComp.PanelIndex);
    }

    /// <summary>
    /// Time of the last accepted enter click. It starts at 0, so the first click passes once more
    /// than one second has gone by since startup.
    /// </summary>
    float clickTime;

    void _OnBtnEnterGameClicked(GameObject go)
    {
        // Clicks less than one second after the last accepted one are dropped without updating
        // clickTime. For example, accepted at 10.2, dropped at 10.9 (0.7 later), accepted at 11.3.
        if ((Time.realtimeSinceStartup - clickTime) < 1.0f)
            return;
        clickTime = Time.realtimeSinceStartup;

        if (SDKManager.Instance.HasSdk())
        {
            if (SDKManager.Instance.IsLogin())
            {
                _StartEnterGame(_goBtnEnterGame);
            }
            else
            {
                // With an SDK that is not yet logged in, this click only starts the SDK login; it
                // does not enter the game.
                SDKManager.Instance.OnLogin();
            }
        }
        else
        {
            _StartEnterGame(_goBtnEnterGame);
        }
        // Recorded for every click that passes the one-second throttle, whichever branch was
        // taken.
        StatManager.RecordMainStatData("ClickLoginGame", string.Empty, string.Empty);
    }



    /// <summary>
    /// Hides both tips, then opens the register sub-panel so the guest can bind an account.
    /// </summary>
    void OnClick_btnBindAccount(GameObject go) {
        transform.Find("AccountBindGuestTip").gameObject.SetActive(false);
        transform.Find("BindGuestTip").gameObject.SetActive(false);
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.registerComp.PanelIndex);
    }

    /// <summary>
    /// Hides both tips and sends no login request, so the player stays on this panel.
    /// </summary>
    void OnClick_btnCloseBindTip(GameObject go) {
        HayDebug.LogError("游客登录");
        transform.Find("AccountBindGuestTip").gameObject.SetActive(false);
        transform.Find("BindGuestTip").gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns 0 when either the LoginWnd instance or its selectedServer is null. That value is
    /// sent as the "serverid" field of every login payload built here.
    /// </summary>
    private int selectedServerID
    {
        get{
            int selectedServerID = 0;
        
            if(AllWndInstance.Instance.LoginWndInstance!=null
                &&AllWndInstance.Instance.LoginWndInstance.selectedServer!=null){
                selectedServerID = AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID;
            }
            return selectedServerID;
        }
    }

    void _StartEnterGame(GameObject obj)
    {
        // _EnterGame is set as OnScaleEnd, so login starts when the 0.3-second scale from
        // Vector3.one to Vector3.one ends, not at the click itself.
        UIScaleItem scaleItem = UIScaleItem.Get(obj);
        scaleItem.OnScaleEnd = _EnterGame;
        scaleItem.StartScale(Vector3.one, Vector3.one, 0.3f);
    }

    void _EnterGame()
    {
        if(SDKManager.Instance.HasSdk())
        {
            // InitLoginInfo is called before GetLoginInfo. The dictionary must contain Uid,
            // Channel, SdkType and Session, and SdkType goes through Convert.ToByte, so it must be
            // text for a number from 0 to 255.
            SDKManager.Instance.InitLoginInfo();
            Dictionary<string, string> loginInfoDict = SDKManager.Instance.GetLoginInfo();
            HayDebug.Log("UID == " + loginInfoDict["Uid"] + " Channel == " + loginInfoDict["Channel"]);
            XLUtils.DebugLog("UID == " + loginInfoDict["Uid"] + " Channel == " + loginInfoDict["Channel"]);
            GameApplication.Instance.Login(loginInfoDict["Uid"], "1", System.Convert.ToByte(loginInfoDict["SdkType"]), loginInfoDict["Session"], loginInfoDict["Channel"]);
        }
        else
        {
            // isGuestLogin covers two cases. An empty account posts a guest login at once. An
            // account equal to the guest name shows BindGuestTip instead, and the player's choice
            // there decides what happens next.
            if (isGuestLogin(AllWndInstance.Instance.LoginWndInstance.currentAccount)){
                if(string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.currentAccount)){
                    Debug.LogError("游客登录");
                    ContinueLogin(this, new Dictionary<string, string>() {
                        {"username", LoginWnd.GetGuestAccount()},
                        {"pass", LoginWnd.GetGuestPassword()},
                        {"device", LoginWnd.GetGuestAccount()},
                        {"channel", "26"},
                        {"yk", "1"},
                        {"idfa",Main.instance.IDFA},
                        {"bundleid",Main.instance.iOSBundleID},
                        {"sdkname",SDKManager.GetSDKName(false)},
                        {"serverid",selectedServerID.ToString()},
                        {"version",cGameChiefDispatcher.AppVersion}
                    });
                }else{
                    transform.Find("BindGuestTip").gameObject.SetActive(true);
                }
            }else{
                Debug.LogError("账号登录"+ AllWndInstance.Instance.LoginWndInstance.currentAccount);
                // Account login sends the stored currentAccount and currentPassword with yk "0".
                // The device field is still the guest account name.
                ContinueLogin(this, new Dictionary<string, string>() {
                    {"username", AllWndInstance.Instance.LoginWndInstance.currentAccount},
                    {"pass", AllWndInstance.Instance.LoginWndInstance.currentPassword},
                    {"device", LoginWnd.GetGuestAccount()},
                    {"channel", "26"},
                    {"yk", "0"},
                    {"idfa",Main.instance.IDFA},
                    {"bundleid",Main.instance.iOSBundleID},
                    {"sdkname",SDKManager.GetSDKName(false)},
                    {"serverid",selectedServerID.ToString()},
                    {"version",cGameChiefDispatcher.AppVersion}
                });
            }
        }
    }

    /// <summary>
    /// Public entry to the same login logic. It skips the click throttle and the scale tween used
    /// by the enter button.
    /// </summary>
    public void EnterGame()
    {
        _EnterGame();
    }

    void _OnBtnRegisterClicked(GameObject go)
    {
        TaiWanGameSdk.UIReporter("0", "0");
    }

    void _OnBtnSwitchAccountClicked(GameObject go)
    {
        // Switching account is delegated to the SDK's logout; this panel changes nothing itself
        // here.
        SDKManager.Instance.OnLogout();
    }

    void _OnBtnAccountManageClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.accountManageComp.PanelIndex);
    }

    void OnCancelButtonClicked(GameObject go)
    {
        // Switches the LoginWnd back to the sub-panel referenced by loginComp.
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    void onShowNoticeButtonClicked(GameObject go)
    {
        // If the notice window is not open, it is activated through the window manager. If it is
        // open, Show is called on the existing instance.
        if(!AllWndInstance.Instance.ServiceNoticeWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ServiceNotice);
        }else
        {
            AllWndInstance.Instance.ServiceNoticeWndInstance.Show();
        }
    }

    private ServerItemData getSavedServerData()
    {
        ServerItemData itemData;
        // Looks up dictServer by GameApplication.Instance.ServerIdx and returns null when that ID
        // has no entry.
        if (AllWndInstance.Instance.LoginWndInstance.dictServer.TryGetValue(GameApplication.Instance.ServerIdx, out itemData))
        {
            return itemData;
        }
        return null;
    }

    /// <summary>
    /// The parameter means "show", while the field means "hide". For example,
    /// HideWelcomeLabel(false) sets IsHideWelcomeLabel to true.
    /// </summary>
    public static void HideWelcomeLabel(bool isShow)
    {
        IsHideWelcomeLabel = !isShow;
    }

    /// <summary>
    /// The checks run in order: a missing label returns, the hide flag deactivates the label, and
    /// an SDK deactivates it too. Only without an SDK is the text rewritten.
    /// </summary>
    public void RefreshWelcomeLabelView()
    {
        if (_welcomeLabel == null) return;

        if(IsHideWelcomeLabel)
        {
            _welcomeLabel.gameObject.SetActive(false);
            return;
        }

        if (SDKManager.Instance.HasSdk())
        {
            _welcomeLabel.gameObject.SetActive(false);
        }
        else
        {
            // Text row 219's Note is used as a format string, with the account name as {0}. An
            // empty account or the literal "xlxlxlxl" gets row 219's plain Name text instead.
            if( !string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.currentAccount) && AllWndInstance.Instance.LoginWndInstance.currentAccount != "xlxlxlxl")
            {
                _welcomeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(219).Note, AllWndInstance.Instance.LoginWndInstance.currentAccount);
            }else
            {

                _welcomeLabel.text = ViSealedDB<UITextStruct>.Data(219).Name;
            }
        }
    }


    void showLoginInfo()
    {
        // The selected server is marked selected as a side effect of showing it. The label uses
        // text row 166 as a format, with serverNote as {0} and serverName as {1}.
        ServerItemData serverItemData = AllWndInstance.Instance.LoginWndInstance.selectedServer;
        if(serverItemData != null)
        {
            if(!serverItemData.selected)
            {
                serverItemData.selected = true;
            }
            _serverInfoLabel.text = string.Format(_GetTextName(166), serverItemData.serverNote, serverItemData.serverName);
        }
        else
        {
            _serverInfoLabel.text = string.Empty;
        }

        // The welcome label is deactivated first. The branches below then only set its text or
        // defer to RefreshWelcomeLabelView.
        _welcomeLabel.gameObject.SetActive(false);
        if(IsHideWelcomeLabel)
        {
             _welcomeLabel.gameObject.SetActive(false);
        }else if (AllWndInstance.Instance.LoginWndInstance.currentAccount == LoginWnd.GetGuestAccount() || string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.currentAccount))
        {
            _welcomeLabel.text = ViSealedDB<UITextStruct>.Data(219).Name;
        }else
        {
            RefreshWelcomeLabelView();
        }

        RefreshGoBtnEnterGameView();
        // Built from text row 1506, then a space, VersionMessage, a dot and ReleaseVersion. For
        // example, VersionMessage "1.2" and ReleaseVersion 5 end in " 1.2.5".
        _versionText.text = string.Empty + ViSealedDB<UITextStruct>.Data(1506).Name + " " + PublishVersion.VersionMessage + "." + ConstValue.ReleaseVersion;
    }


    public void RefreshGoBtnEnterGameView() {
        bool isGuestAccount = isGuestLogin(AllWndInstance.Instance.LoginWndInstance.currentAccount);
        bool _hasSdk = SDKManager.Instance.HasSdk();
        if (_goBtnEnterGame != null) {
            // Guests without an SDK see row 217's Note on the enter button; everyone else sees its
            // Name.
            _enterButtonLabel.text = isGuestAccount && !_hasSdk ? ViSealedDB<UITextStruct>.Data(217).Note : ViSealedDB<UITextStruct>.Data(217).Name;
        }
    }

    /// <summary>
    /// Null and empty both count as guest, as does an exact match with GetGuestAccount. Any other
    /// string is treated as a real account.
    /// </summary>
    public bool isGuestLogin(string account)
    {
        if (string.IsNullOrEmpty(account))
        {
            return true;
        }
        if (account == LoginWnd.GetGuestAccount())
        {
            return true;
        }
        return false;
    }

    void showDownloadingInfo(string msg)
    {
        _serverInfoLabel.text = msg;
    }

	// 请求服务器列表
	void requestServerList()
	{
        // prepareDownloadServerList refills listDownload and dictServer first. listAll is then
        // rebuilt as the local entries followed by the downloaded ones.
        appendDebugInfo(string.Format("{0}:{1}", "download server list success", MiscUpdater.instance.serverListInfo));
        prepareDownloadServerList(MiscUpdater.instance.serverListInfo);

        // 合并 data 列表
        AllWndInstance.Instance.LoginWndInstance.listAll.Clear();
        // When Start has built the local list first, a server ID present in both sources appears
        // twice in listAll. dictServer keeps the downloaded entry, because that one is written
        // last.
        AllWndInstance.Instance.LoginWndInstance.listAll.AddRange(AllWndInstance.Instance.LoginWndInstance.listLocal);
        AllWndInstance.Instance.LoginWndInstance.listAll.AddRange(AllWndInstance.Instance.LoginWndInstance.listDownload);

        // Runs after the merge so it sees the complete listAll, and showLoginInfo then shows
        // whatever server is selected after that.
        AllWndInstance.Instance.LoginWndInstance.RecoverData();
        // 更新页面
        showLoginInfo();
	}



    void OnWwwError(string wwwError)
    {
    }

    void popMsg(string strMsg)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strMsg);
    }

    void prepareDownloadServerList(string strJson)
    {
        // A null or empty string returns before the Clear, so listDownload keeps its previous
        // contents.
        if (string.IsNullOrEmpty(strJson))
        {
            return;
        }

        AllWndInstance.Instance.LoginWndInstance.listDownload.Clear();

        List<JsonData> serverDataList = new List<JsonData>();
        // A parse failure is caught and passed to OnWwwError. serverDataList then stays the empty
        // list made above, so the loop adds nothing and listDownload stays cleared.
        try
        {
            serverDataList = JsonMapper.ToObject<List<JsonData>>(strJson);
        }
        catch (Exception e)
        {
            OnWwwError(e.Message);
        }

        // A JSON literal null parses to a null list, and the method returns at this point.
        if(serverDataList == null)
        {
            appendDebugInfo("error,json string can't parse to list!!");
            return;
        }
        else if (serverDataList.Count < 1)
        {
            appendDebugInfo("json list length = " + serverDataList.Count);
        }

        for (int i = 0, imax = serverDataList.Count; i < imax; ++i )
        {
            JsonData serverData = serverDataList[i];
            ServerItemData data = new ServerItemData();
            // Each key is optional, and a missing one leaves that field at its default. The
            // LitJson explicit casts expect the matching JSON type, so a field sent in another
            // type, such as a string server_id, throws and is not caught here.
            if (serverData.ContainsKey("server_id"))
            {
                data.serverID = (int)serverData["server_id"];
            }
            if (serverData.ContainsKey("name"))
            {
                data.serverName = (string)serverData["name"];
            }
            if (serverData.ContainsKey("area_id"))
            {
                data.areaID = (int)serverData["area_id"];
            }
            if (serverData.ContainsKey("group_id"))
            {
                data.groupID = (int)serverData["group_id"];
            }
            if (serverData.ContainsKey("host_out"))
            {
                data.serverIP = (string)serverData["host_out"];
            }
            if (serverData.ContainsKey("port_cell"))
            {
                data.serverPort = (int)serverData["port_cell"];
            }
            if (serverData.ContainsKey("status"))
            {
                data.status = (int)serverData["status"];
            }

            // Status 2 marks a server as recommended. The display note is areaID plus one, so
            // area_id 0 shows as "1" and area_id 4 as "5".
            data.isRecommonded = (data.status == 2);
            data.serverNote = string.Format("{0}", data.areaID + 1);
            data.isLocal = false;
            if (serverData.ContainsKey("is_default"))
            {
                // Any non-zero is_default counts as default. When the key is absent, isDefault
                // keeps its initial value.
                data.isDefault = (int)serverData["is_default"] != 0;
            }

            AllWndInstance.Instance.LoginWndInstance.listDownload.Add(data);
            // The indexer overwrites any earlier entry with the same server_id, so the last
            // duplicate in the JSON wins in dictServer, while listDownload keeps every entry.
            AllWndInstance.Instance.LoginWndInstance.dictServer[data.serverID] = data;
        }

    }

	// 配置文件里读取本地服务器列表，显示
	void prepareLocalServerList()
    {
        // 服务器列表接口有变动，暂时从配置文件读取所有服务器
        AllWndInstance.Instance.LoginWndInstance.listLocal.Clear();

        // 服务器列表接口有变动，暂时从配置文件读取所有服务器

        for (int i = 1; i < ViSealedDB<ServerConfigViewStruct>.Datas.Count; ++i)
        {
            // The loop starts at index 1, so row 0 of ServerConfigViewStruct.Datas is never added.
            // Each row becomes a local entry, and dictServer takes its ID, overwriting any entry
            // already stored under it.
            var serverXmlData = ViSealedDB<ServerConfigViewStruct>.Datas[i];
            // 服务器列表接口有变动，暂时从配置文件读取所有服务器
            ServerItemData item = new ServerItemData();
            item.serverName = serverXmlData.Name;
            item.serverNote = serverXmlData.Note;
            item.serverID = serverXmlData.ID;
            item.serverIP = serverXmlData.GameIP;
            item.serverPort = serverXmlData.GamePort;
            item.isLocal = true;
            item.groupID = 101; // LocalTestServerTest
            item.status = 1;// NORMAL
            AllWndInstance.Instance.LoginWndInstance.listLocal.Add(item);
            AllWndInstance.Instance.LoginWndInstance.dictServer[item.serverID] = item;
        }
    }

    /// <summary>
    /// Starts the login coroutine on the given MonoBehaviour. If an exception reaches this catch,
    /// the busy flag is reset and notice 103110 is shown.
    /// </summary>
    public static void ContinueLogin(MonoBehaviour mono, Dictionary<string, string> regDic)
    {
        try
        {
            mono.StartCoroutine(ContinueLogin(regDic));
        }
        catch(System.Exception ex){
            HayDebug.LogError("连接PHP:"+ex.Message);
            GC.Collect();
            LoginNetWorkStateTip.isConnection = false;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103110).Name);
        }
    }

    /// <summary>
    /// Registration twin of ContinueLogin, with the same catch path: the busy flag is reset and
    /// notice 103110 is shown.
    /// </summary>
    public static void ContinueReg(MonoBehaviour mono, Dictionary<string, string> regDic)
    {
        try
        {
            mono.StartCoroutine(ContinueReg(regDic));
        }
        catch (System.Exception ex)
        {
            HayDebug.LogError("连接PHP:" + ex.Message);
            GC.Collect();
            LoginNetWorkStateTip.isConnection = false;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103110).Name);
        }
    }


    /// <summary>
    /// If a request is already pending, notice 103100 is shown and the coroutine exits without
    /// changing the flag. Otherwise it sets the flag and posts the payload as JSON in form field
    /// "upa" to mLoginServerAddr plus "dologin".
    /// </summary>
    private static IEnumerator ContinueLogin(Dictionary<string, string> regDic)
    {
        if (!LoginNetWorkStateTip.isConnection)
        {
            LoginNetWorkStateTip.isConnection = true;
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tip = ViSealedDB<UITextStruct>.GetData(103100).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tip);
            yield break;
        }

        string amigoUrl = VersionChecker.instance.mLoginServerAddr + "dologin";
        string json = JsonMapper.ToJson(regDic);
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("upa", json);
        LoginNetWorkStateTip.isConnection = true;
        WWW www = new WWW(amigoUrl, wwwForm);

        yield return www;  // 检查是否回来
        // The flag is cleared as soon as the response arrives, before any result check, so every
        // early exit below leaves it false.
        LoginNetWorkStateTip.isConnection = false;
        // A transport error and a response that is not a JSON object both end with notice 103220.
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103220).Name);
            yield break;
        }

        string result = Encoding.UTF8.GetString(www.bytes);
        Dictionary<string, object> jsonData = null;
        try
        {
            jsonData = JsonMapper.ToObject<Dictionary<string, object>>(result);
        }
        catch
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103220).Name);
            yield break;
        }
        // Only a status that prints as "1" counts as success; any other status, or none, takes the
        // error branch.
        if (jsonData.ContainsKey("status") && jsonData["status"].ToString() == "1")
        {
            HayDebug.Log("角色登录成功!");
            // The saved credentials come from the request payload, not the response. A guest login
            // therefore stores the guest account name as currentAccount.
            AllWndInstance.Instance.LoginWndInstance.currentAccount = regDic["username"];
            AllWndInstance.Instance.LoginWndInstance.currentPassword = regDic["pass"];
            AllWndInstance.Instance.LoginWndInstance.SaveUserInfo();
            // The returned token is passed as both the first and fourth arguments, with "1",
            // channel byte 26 and the SDK name.
            GameApplication.Instance.Login((jsonData["token"].ToString()), "1", 26, jsonData["token"].ToString(), SDKManager.GetSDKName(false));
        }
        else
        {
            HayDebug.LogError("角色登录失败!" + jsonData["ErrorCode"]); 
            // ErrorCode is parsed as an int and offset by 5600 to pick the text row shown. For
            // example, ErrorCode 3 shows row 5603.
            int errorCode = int.Parse(jsonData["ErrorCode"].ToString());
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tipString = ViSealedDB<UITextStruct>.GetData(5600 + errorCode).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }

        LoginNetWorkStateTip.isConnection = false;
        GC.Collect();
        yield return null;
    }

    /// <summary>
    /// Same flow as the login coroutine, but it posts form field "utww" to mLoginServerAddr plus
    /// "reg". On success it also logs in, returns the LoginWnd to the loginComp sub-panel and shows
    /// text row 168.
    /// </summary>
    private static IEnumerator ContinueReg(Dictionary<string, string> regDic)
    {
        if (!LoginNetWorkStateTip.isConnection)
        {
            LoginNetWorkStateTip.isConnection = true;
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tip = ViSealedDB<UITextStruct>.GetData(103100).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tip);
            yield break;
        }

        string amigoUrl = VersionChecker.instance.mLoginServerAddr + "reg";
        string json = JsonMapper.ToJson(regDic);
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField("utww", json);

        LoginNetWorkStateTip.isConnection = true;
        WWW www = new WWW(amigoUrl, wwwForm);

        yield return www;  // 检查是否回来
        LoginNetWorkStateTip.isConnection = false;
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103220).Name);
            yield break;
        }
        string result = Encoding.UTF8.GetString(www.bytes);
        Dictionary<string, object> jsonData = null;
        try
        {
            jsonData = JsonMapper.ToObject<Dictionary<string, object>>(result);
        }
        catch
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103220).Name);
            yield break;
        }
        // Success handling mirrors ContinueLogin: the account and password from the payload are
        // saved, then Login is called with the token in the same argument positions.
        if (jsonData.ContainsKey("status") && jsonData["status"].ToString() == "1")
        {
            Debug.LogError("角色创建成功!" + regDic["username"]); 
            AllWndInstance.Instance.LoginWndInstance.currentAccount = regDic["username"];
            AllWndInstance.Instance.LoginWndInstance.currentPassword = regDic["pass"];
            AllWndInstance.Instance.LoginWndInstance.SaveUserInfo();
            GameApplication.Instance.Login((jsonData["token"].ToString()), "1", 26, jsonData["token"].ToString(), SDKManager.GetSDKName(false));
            AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tip = ViSealedDB<UITextStruct>.GetData(168).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tip);
        }
        else
        {
            Debug.LogError("角色创建失败!" + jsonData["ErrorCode"]); 
            // Errors use the same 5600-plus-ErrorCode text rows as login failures.
            int errorCode = int.Parse(jsonData["ErrorCode"].ToString());
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string tipString = ViSealedDB<UITextStruct>.GetData(5600 + errorCode).Name;
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
        LoginNetWorkStateTip.isConnection = false;
        GC.Collect();
        yield return null;
    }

    /// <summary>
    /// Accepts a server certificate only when SslPolicyErrors is None; any chain, name or
    /// availability error rejects it.
    /// </summary>
    private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        return sslPolicyErrors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Legacy login with SDK type 2. A guest (empty or guest-named) account is first replaced by
    /// the guest account and password, and that pair is stored as the current account. Both
    /// branches then call Login with "0" and an empty channel.
    /// </summary>
    void LoginOld(GameObject go)
    {
        byte _sdkType = 2;
        if (isGuestLogin(AllWndInstance.Instance.LoginWndInstance.currentAccount))
        {
            AllWndInstance.Instance.LoginWndInstance.currentAccount = LoginWnd.GetGuestAccount();
            AllWndInstance.Instance.LoginWndInstance.currentPassword = LoginWnd.GetGuestPassword();
            GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.currentAccount, AllWndInstance.Instance.LoginWndInstance.currentPassword, _sdkType, "0", string.Empty);
        }
        else
        {
            GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.currentAccount, AllWndInstance.Instance.LoginWndInstance.currentPassword, _sdkType, "0", string.Empty);
        }
    }

    /// <summary>
    /// Shows the legacy account window and reassigns its two button handlers each time it is
    /// opened. Because onClick is assigned, repeated opens replace the handlers instead of stacking
    /// them.
    /// </summary>
    void CreateOldAccount(GameObject go)
    {
        goAccountLoginWndOld.SetActive(true);
        UIEventListener.Get(goAccountLoginWndOld.transform.Find("WndTitle/ButtonLogin").gameObject).onClick =
            (gg) =>
            {
                AllWndInstance.Instance.LoginWndInstance.currentAccount = goAccountLoginWndOld.transform.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value;
                AllWndInstance.Instance.LoginWndInstance.currentPassword = goAccountLoginWndOld.transform.Find("WndTitle/Password/Input").GetComponent<UIInput>().value;
                // An empty password is replaced by AccountLoginWndComponent.getDefaultPassword().
                // The window is hidden before Login is called with SDK type 2.
                if (string.IsNullOrEmpty(AllWndInstance.Instance.LoginWndInstance.currentPassword))
                {
                    AllWndInstance.Instance.LoginWndInstance.currentPassword = AccountLoginWndComponent.getDefaultPassword();
                }
                byte _sdkType = 2;
                goAccountLoginWndOld.SetActive(false);
                GameApplication.Instance.Login(AllWndInstance.Instance.LoginWndInstance.currentAccount, AllWndInstance.Instance.LoginWndInstance.currentPassword, _sdkType, "0", string.Empty);
            };

        UIEventListener.Get(goAccountLoginWndOld.transform.Find("WndTitle/ButtonCancel").gameObject).onClick =
        (gg) =>
        {
            goAccountLoginWndOld.SetActive(false);
        };
    }
}
