/*
 * Tracks SDK initialisation and login state for the game and turns QuickSDK listener callbacks
 * into game actions. Public calls (Login, Logout, Exit, SetRoleData, Pay) are checked against the
 * shared flags and then run virtual Exec hooks that subclasses extend. Callbacks update the flags
 * and drive the game: first login connects to the game server, a second login success is treated
 * as an account switch, and logout success can schedule a fresh login. SetRoleData must run before
 * Pay, because Pay refuses to build an order without the stored role info.
 */
using UnityEngine;
using System.Collections;
using quicksdk;

public class QuickSdkManager : QuickSDKListener
{
    protected bool mIsInitialized = false;
    protected bool mIsLogined = false;

    /// <summary>
    /// Consulted, together with mIsLogined, by the Login guard; it is cleared by every login and
    /// logout callback.
    /// </summary>
    protected bool mIsLogin = false;
    protected bool mIsLogout = false;

    private UserInfo userInfo = null;
    private GameRoleInfo gameRoleInfo = null;

    /// <summary>
    /// Set when a login succeeds while already logged in, so that the next Logout call is swallowed
    /// once.
    /// </summary>
    private bool isSwitchAccount = false;
	
    public QuickSdkManager()
        :base()
	{
	}

    public bool IsInitialized
    {
        get
        {
            return this.mIsInitialized;
        }
    }

    public bool IsLogined
    {
        get
        {
            // Both flags are required: a stale mIsLogined after init failure still reads as not
            // logged in.
            return (this.mIsInitialized && this.mIsLogined);
        }
    }

    /// <summary>
    /// Unity message; registering here means callbacks only arrive once the component has started.
    /// </summary>
    void Start()
    {
        QuickSDK.getInstance().setListener(this);
    }

    public virtual void Init()
    {
    }

    public virtual void Release()
    {
    }

    virtual protected bool IsSpecialHandling()
    {
        return false;
    }

    protected bool IsLogin
    {
        get
        {
            // When a subclass reports special handling this always reads false, so Login then
            // depends only on IsLogined.
            if (this.IsSpecialHandling())
            {
                XLUtils.DebugLog("QuickSdkManager,IsLogin,IsSpecialHandling == true", -1);
                return false;
            }

            return this.mIsLogin;
        }
        set
        {
            this.mIsLogin = value;
        }
    }


    protected bool IsLogout
    {
        get
        {

            if (this.IsSpecialHandling())
            {
                XLUtils.DebugLog("QuickSdkManager,IsLogout IsLogout,IsSpecialHandling == true", -1);
                return false;
            }

            return this.mIsLogout;
        }
        set
        {
            this.mIsLogout = value;

        }
    }

    public void Clear()
    {
        this.mIsInitialized = false;
        this.mIsLogined = false;

        this.mIsLogin = false;
        this.mIsLogout = false;

        userInfo = null;
    }

    public void AutoLogin()
    {
        XLUtils.DebugLog("AutoLogin,AutoLogin", -1);
        this.Login();
       
    }

    virtual protected string GetObjectString()
    {
        return "QuickSdkManager";
    }

    virtual protected void ExecLogin()
    {
        XLUtils.DebugLog("ExecLogin,ExecLogin,ExecLogin", -1);

    }

    virtual protected void ExecLogout()
    {
        XLUtils.DebugLog("ExecLogout,ExecLogout,ExecLogout", -1);
        Debug.LogError( "logout" );
    }

    virtual protected void ExecExit()
    {
        XLUtils.DebugLog("ExecExit", -1);

        QuickSDK.getInstance().exit();
    }

    public void Login()
    {
        // A login in progress or an active session blocks a second ExecLogin; before init,
        // IsLogined is false so the call goes through.
        if (!this.IsLogin && !this.IsLogined)
        {
            this.ExecLogin();
        }
        else
        {
            XLUtils.DebugLog("Login,mIsInitialized:"+ mIsInitialized + " mIsLogined:" + mIsLogined + " mIsLogin:" + mIsLogin, -1);
        }
    }

    public void Logout()
    {
        // The account-switch login success sets this flag, and the logout that follows it is
        // skipped once here and the flag reset.
        if (isSwitchAccount)
        {

            Debug.LogError("跳出切换账号的登出");
            isSwitchAccount = false;
            return;

        }

        if (!this.IsLogout && this.IsLogined)
        {
            this.ExecLogout();
        }
        else
        {
            XLUtils.DebugLog("Logout,mIsInitialized:" + mIsInitialized + " mIsLogout:" + mIsLogout , -1);
        }
    }

    public void Exit( )
    {

        // Channels with their own exit prompt go straight to ExecExit; otherwise the game's
        // top-most alert asks first and HandleQuitRequest acts on the answer.
        if (this.IsChannelHasExitDialog())
        {
            this.ExecExit();
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);

            AllWndInstance.Instance.AlertWndInstance.SetData("退出游戏", "大侠，您真的要离开诗音了吗？", 3, HandleQuitRequest, null, "确定", null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost);
        }
        
        

        XLUtils.DebugLog("Exit,mIsInitialized:" + mIsInitialized, -1 );
    }

    private void HandleQuitRequest(int action, ArrayList callBackData = null)
    {

        // Only action 1 (the confirm button) exits; any other value leaves the game running.
        if( action == 1 )
        {
            ExecExit();
        }
    }

    virtual public bool IsChannelHasExitDialog()
    {
        return QuickSDK.getInstance().isChannelHasExitDialog();
    }

    protected void SetAccountSaveKey(string account)
    {
        XLUtils.DebugLog("LoginWndInstance:" + AllWndInstance.Instance.LoginWndInstance, -1);
        // Nothing is saved, not even to PlayerPrefs, when the login window instance does not
        // exist.
        if (AllWndInstance.Instance.LoginWndInstance != null)
        {
            PlayerPrefs.SetString(ViConstValueDefine.AccountSaveKey, account);

            AllWndInstance.Instance.LoginWndInstance.currentAccount = account;
            if (AllWndInstance.Instance.LoginWndInstance.loginComp != null)
            {
                AllWndInstance.Instance.LoginWndInstance.loginComp.RefreshWelcomeLabelView();
                AllWndInstance.Instance.LoginWndInstance.loginComp.RefreshGoBtnEnterGameView();
            }

        }
    }

    /// <summary>
    /// Reached by name through Invoke in onLogoutSuccess, so renaming it breaks the delayed
    /// re-login. It blanks the saved account before calling Login.
    /// </summary>
    private void doLogin()
    {
        XLUtils.DebugLog("doLogindoLogindoLogin:" + GetObjectString() , -1);
        SetAccountSaveKey( string.Empty);
        Login();
    }

    #region init

    override public void onInitSuccess()
    {
        this.mIsInitialized = true;

        // The flag is cleared before AutoLogin so a repeated init success does not log in twice.
        if (SDKManager.Instance.mIsNeedAutoLogin)
        {
            XLUtils.DebugLog("onInitSuccess,SDKManager.Instance.mIsNeedAutoLogin == true", -1);
            SDKManager.Instance.mIsNeedAutoLogin = false;


            this.AutoLogin();
        }
    }

    override public void onInitFailed(ErrorMsg message)
    {
        this.mIsInitialized = false;
    }
    #endregion

    #region exit
    override public void onExitSuccess()
    {
        Application.Quit ();
		mIsLogined = false;
		mIsLogin = false;
		mIsLogout = false;

		userInfo = null;
		gameRoleInfo = null;
    }
    override public void onExitFailed()
    {
        XLUtils.DebugLog("onExitFailed", -1);
    }
    #endregion

    #region login
    override public void onLoginSuccess(UserInfo userInfo)
    {
        // A login success while already logged in is taken as an account switch: neutral
        // characters and battle ship skill state are dropped before the new user is stored.
        if (this.mIsLogined)
        {
            cCharacterManager.Instance.ReleaseAllNeutralCharacter();

            BattleShipSkillMgr.Instance.OnFightFriendShip.Clear();
            BattleShipSkillMgr.Instance.GetEnemyShipSkill().Clear();

            BattleShipSkillMgr.Instance.ReSetOnfightSkill();

            BattleShipSkillMgr.Instance.ReSetOnfightEnemySkill();

            this.mIsLogin = false;
            this.mIsLogined = true;
            this.mIsLogout = false;

            isSwitchAccount = true;

            SetAccountSaveKey(userInfo.userName);
            this.userInfo = userInfo;

            // Inside any of the three login states no state change is needed; anywhere else the
            // game is sent to LOGOUTSTATE.
            if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATE
                || cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATEENTER
                || cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATEEXIT)
            {

            }
            else
            {
                cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
            }
        }
        else
        {
            // First login: store the user and go on to connect to the game server.
            this.mIsLogin = false;
            this.mIsLogined = true;
            this.mIsLogout = false;

            SetAccountSaveKey(userInfo.userName);

            this.userInfo = userInfo;

            SDKManager.Instance.LoginGameServer();

        }
    }

    override public void onLoginFailed(ErrorMsg msg)
    {
        this.mIsLogined = false;

        this.mIsLogin = false;
        this.mIsLogout = false;

        this.userInfo = null;
        this.gameRoleInfo = null;
	}

    override public void onLogoutFailed() {
        this.mIsLogined = false;

        this.mIsLogin = false;
        this.mIsLogout = false;

        this.userInfo = null;
        this.gameRoleInfo = null;
    }

    override public void onLogoutSuccess() {
        XLUtils.DebugLog("QuickSdkManager->onLogoutSuccess", -1);

        this.mIsLogined = false;
        this.mIsLogout = true;

        this.mIsLogin = false;

        this.userInfo = null;
        this.gameRoleInfo = null;

        // Re-login is scheduled 0.2 seconds later only when SDKManager.GameLogOut returns true.
        if( SDKManager.Instance.GameLogOut( ) ){
            this.Invoke("doLogin", 0.2f);
        }
    }
    #endregion

    #region pay
    override public void onPaySuccess(PayResult payResult)
    {
        XLUtils.DebugLog("onPaySuccess", -1);
    }

    override public void onPayFailed(PayResult payResult)
    {
        XLUtils.DebugLog("onPayFailed", -1);
    }

    override public void onPayCancel(PayResult payResult)
    {
        XLUtils.DebugLog("onPayCancel", -1);
    }
    #endregion 

    public string[] GetLoginInfoStrArray()
    {
        // Checks mIsLogined directly rather than IsLogined. Returns null when not logged in,
        // otherwise token, uid, channel type and a fixed number, in that order.
        if (this.mIsLogined)
        {
            string pChannelID = QuickSDK.getInstance().channelType().ToString();
            string pGameID = 16.ToString();
            string[] returnInfoStrArray = new string[] { this.userInfo.token, 
                this.userInfo.uid, pChannelID, pGameID};
            return returnInfoStrArray;
        }
        return null;
    }

    /// <summary>
    /// Role level defaults to "1", and the create-role flag is read from GameApplication.
    /// </summary>
    public void SetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        this.SetRoleData(role_id, role_name, role_level, zone_id, zone_name, this.GetIsCreateRole());
    }

    public void SetRoleData(string role_id, string role_name, string role_level, string zone_id, string zone_name, bool isCreateRole)
    {
        // A new object replaces any earlier role info; Pay reads this one, and balance and VIP
        // level are always sent as "0".
        this.gameRoleInfo = new GameRoleInfo();

        this.gameRoleInfo.serverID = zone_id;
        this.gameRoleInfo.serverName = zone_name;

        this.gameRoleInfo.gameRoleID = role_id;
        this.gameRoleInfo.gameRoleLevel = role_level;
        this.gameRoleInfo.gameRoleName = role_name;
        this.gameRoleInfo.partyName = string.Empty;
        this.gameRoleInfo.gameRoleBalance = "0";
        this.gameRoleInfo.vipLevel = "0";

        QuickSDK.getInstance().updateRoleInfoWith(this.gameRoleInfo, isCreateRole);
    }

	private bool GetIsCreateRole(){
		return GameApplication.Instance.IsCreateRole;
	}
	
    public void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        // Without a prior SetRoleData call the order is dropped after an error log.
        if (this.gameRoleInfo == null)
        {
            Debug.LogError("角色信息为空！无法完成支付！");
            return;
        }
        
        OrderInfo orderInfo = new OrderInfo();

        orderInfo.amount = moneyAmount;
        orderInfo.goodsName = productName;
        orderInfo.goodsID = productID;
        orderInfo.callbackUrl = callbackURI;
        orderInfo.cpOrderID = appOrderID;
        orderInfo.quantifier = string.Empty;
        orderInfo.goodsDesc = productName;
        orderInfo.price = moneyAmount;
        orderInfo.count = 1;

        // Colon-joined as server IP, server port, role id, product id and order id, e.g.
        // "host:port:roleId:productId:orderId".
        orderInfo.extrasParams = GameApplication.Instance.ServerIP + ":" + GameApplication.Instance.ServerPort + ":" + this.gameRoleInfo.gameRoleID + ":" + productID + ":" + appOrderID;

        QuickSDK.getInstance().pay(orderInfo, this.gameRoleInfo);
    }
}
