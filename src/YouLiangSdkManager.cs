/*
 * Drives an Android account and payment SDK through the current Unity activity held in ao. Login,
 * Logout, Exit, role updates, the user center and Pay each become one named method call, with a
 * '|'-joined string argument where data is needed. Results come back through the public on*
 * methods, which set the shared login flags and the credentials read by GetLoginInfoStrArray. A
 * login callback that arrives while already logged in is handled as an account switch: game state
 * is cleared, the main state moves to logout, and the next Logout request is skipped.
 */
using System;
using UnityEngine;
using System.Collections;

public class YouLiangSdkManager : SdkMgrBase
{
    private string m_OpenId;
    private string m_Authtoken;
    private string m_ChanelId;

    private AndroidJavaObject ao;
    /// <summary>
    /// Set when a second login arrives as an account switch; the next Logout call consumes it and
    /// returns without contacting the SDK.
    /// </summary>
    private bool isSwitchAccount = false;

    void Awake()
    {
        Init();
    }

    // Use this for initialization
    public override void Init()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ao = jc.GetStatic<AndroidJavaObject>("currentActivity");
        mIsInitialized = true;
    }

    public override void Login()
    {

        // A request while a login is running or already done is only logged, so repeated requests
        // start a single SDK login.
        if (!IsLogin && !IsLogined)
        {
            LoginSDK();
        }
        else
            XLUtils.DebugLog("Login,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined + " mIsLogin:" + mIsLogin);
    }

    public override void Logout()
    {
        if (isSwitchAccount)
        {
            Debug.LogError("跳出切换账号的登出");
            isSwitchAccount = false;
            return;
        }
        // Logs out only a session that is logged in and not already logged out.
        if (!IsLogout && IsLogined)
        {
            LogoutSDK();
        }
        else
            XLUtils.DebugLog("Logout,mIsInitialized:" + mIsInitialized + " mIsLogout:" + mIsLogout);
    }

    public override void Exit()
    {
        // IsChannelHasExitDialog returns true in this class, so Exit goes straight to ExecExit;
        // the confirmation alert below is used only if an override returns false.
        if (IsChannelHasExitDialog())
        {
            ExecExit();
        }
        else
        {

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData("退出游戏", "大侠，您真的要离开诗音了吗？",
          CObserverComponentBehaviour_UI_Button_Alert.AlertType.SELECT,
          HandleQuitRequest, null, "确定", null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost);
        }

        XLUtils.DebugLog("Exit,mIsInitialized:" + mIsInitialized);
    }

    private void HandleQuitRequest(int action, System.Collections.ArrayList callBackData = null)
    {
        // Only action 1 exits; any other value leaves the game running.
        if (action == 1)
        {
            ExecExit();
        }
    }

    ///游龙也有退出时弹出对话框
    public override bool IsChannelHasExitDialog()
    {
        return true;
    }

    public void onInitSuccess()
    {
        mIsInitialized = true;
        // The auto-login flag is cleared before AutoLogin, so a repeated init callback does not
        // log in twice.
        if (SDKManager.Instance.mIsNeedAutoLogin)
        {
            XLUtils.DebugLog("onInitSuccess,SDKManager.Instance.mIsNeedAutoLogin == true");
            SDKManager.Instance.mIsNeedAutoLogin = false;
            AutoLogin();
        }
    }

    public void onAccountLogin(string data)
    {
        // Expects user name|open id|token|channel id, and the fields are indexed without a length
        // check.
        string[] array = data.Split('|');
        if (mIsLogined)
        {
            // Already being logged in means the SDK switched accounts, so neutral characters and
            // the old account's battle-ship skill state are cleared first.
            cCharacterManager.Instance.ReleaseAllNeutralCharacter();
            BattleShipSkillMgr.Instance.OnFightFriendShip.Clear();
            BattleShipSkillMgr.Instance.GetEnemyShipSkill().Clear();
            BattleShipSkillMgr.Instance.ReSetOnfightSkill();
            BattleShipSkillMgr.Instance.ReSetOnfightEnemySkill();

            ///如果之前已经登录成功过了
            mIsLogin = false;
            mIsLogined = true;
            mIsLogout = false;
            // Makes the next Logout call a no-op, since this switch already replaces the session.
            isSwitchAccount = true;
            mUserName = array[0];
            m_OpenId = array[1];
            m_Authtoken = array[2];
            m_ChanelId = array[3];
            // During the login states the new credentials are only stored; elsewhere the game is
            // sent to LOGOUTSTATE. LoginGameServer is not called in this branch.
            if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATE ||
               cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATEENTER ||
               cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATEEXIT)
            {
            }
            else
            {
                cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
            }
        }

        else
        {
            mIsLogin = false;
            mIsLogined = true;
            mIsLogout = false;

            mUserName = array[0];
            m_OpenId = array[1];
            m_Authtoken = array[2];
            m_ChanelId = array[3];

            // First login: credentials are stored before the game server login starts.
            SDKManager.Instance.LoginGameServer();
        }
    }

    ///取消，GameID无效，token无效
    public void onLoginFailed()
    {
        // Failure clears every flag and credential without retrying, which leaves both login flags
        // false for the next Login call.
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = null;
        m_OpenId = null;
        m_Authtoken = null;
        m_ChanelId = null;
    }

    public void onLogoutFailed()
    {
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = null;
        m_OpenId = null;
        m_Authtoken = null;
        m_ChanelId = null;
    }

    public void onLogoutSuccess()
    {
        XLUtils.DebugLog("QuickSdkManager->onLogoutSuccess");
        mIsLogined = false;
        // mIsLogout stays true afterwards, which makes Logout ignore further requests until a new
        // login resets it.
        mIsLogout = true;
        mIsLogin = false;
        mUserName = null;
        m_OpenId = null;
        m_Authtoken = null;
        m_ChanelId = null;
        if (SDKManager.Instance.GameLogOut())
        {
            // Only when GameLogOut returns true does MonoBehaviour.Invoke call a method named
            // doLogin on this component, 0.2 seconds later.
            Invoke("doLogin", 0.2f);
        }
    }

    public void onPaySuccess()
    {
        XLUtils.DebugLog("onPaySuccess");
    }

    public void onPayFailed()
    {
        XLUtils.DebugLog("onPayFailed");
    }
    public void onPayCancel()
    {
        XLUtils.DebugLog("onPayCancel");
    }

    public void onExitSuccess()
    {
        // Application.Quit does not stop execution at once, so the resets below still run;
        // m_ChanelId is left unchanged.
        Application.Quit();
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = null;
        m_OpenId = null;
        m_Authtoken = null;
    }

    public void onExitFailed()
    {
        XLUtils.DebugLog("onExitFailed");
    }

    public override string[] GetLoginInfoStrArray()
    {
        if (mIsLogined)
        {
            // The fourth entry is always the text "29"; the entries are token, open id, channel id
            // and then that value.
            String SId = 29.ToString();
            string[] strs = new string[] { m_Authtoken, m_OpenId, m_ChanelId, SId };
            Debug.LogError("SDK===>" + m_OpenId + "<-->" + m_ChanelId + "<-->" + SId);
            return strs;
        }
        return null;
    }

    public override void SetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        // GameApplication.Instance.IsCreateRole selects the create path, which also reports
        // entering the game, instead of the plain enter path.
        if (GetIsCreateRole())
        {
            SetRoleDataOnCreate(role_id, role_name, role_level, zone_id, zone_name);
        }
        else
        {
            SetRoleDataEnterGame(role_id, role_name, role_level, zone_id, zone_name);
        }
    }

    private bool GetIsCreateRole()
    {
        return GameApplication.Instance.IsCreateRole;
    }

    public void UserCenter()
    {
        ao.Call("UserCenter", new object[] { });
    }

    override protected void ExecExit()
    {
        ao.Call("ExitGame", new object[] { });
    }

    public void LoginSDK()
    {
        ao.Call("SdkLogin", new object[] { });
    }

    public void LogoutSDK()
    {
        ao.Call("SdkLogout", new object[] { });
    }

    public override void SetRoleDataOnLevelUp(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        // Role strings here read id|name|level|zone id|zone name.
        string data = role_id + "|" + role_name + "|" + role_level + "|" + zone_id + "|" + zone_name;
        Debug.LogError("RoleDataOnLevelUp");
        ao.Call("SetRoleData", new object[] { data });
    }

    public void SetRoleDataEnterGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        string data = role_id + "|" + role_name + "|" + role_level + "|" + zone_id + "|" + zone_name;
        Debug.LogError("RoleDataEnterGame");
        ao.Call("SetRoleDataEnterGame", new object[] { data });
    }

    public void SetRoleDataOnCreate(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        string data = role_id + "|" + role_name + "|" + role_level + "|" + zone_id + "|" + zone_name;
        Debug.LogError("RoleDataOnCreate");
        ao.Call("SetRoleDataOnCreate", new object[] { data });
        // A newly created role is reported as created and then as entering the game.
        ao.Call("SetRoleDataEnterGame", new object[] { data });

    }

    public override void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        //内置参数格式："2.00|1|20150605123457edwt|350010020014|PD-250005|短靴|18000331001.18095001.-100.y.7|127.0.0.1:8080:18000331001:350010020014:123"
        string extInfo = GameApplication.Instance.ServerIP + ":"
            + GameApplication.Instance.ServerPort + ":" + Player.LocalPlayerID + ":" + productID + ":" + appOrderID;

        // The amount is sent unscaled and the second field is always 1; for example, moneyAmount 6
        // and order A1 give "6|1|A1|...". No login check is made before the SDK call.
        string data = moneyAmount + "|" + 1 + "|" + appOrderID + "|" + productID + "|" + productName + "|" + productName + "|" + extInfo;
        ao.Call("Pay", new object[] { data });
    }
}
