/*
 * Android version of the Taiwan channel, which sends login, logout, exit, payment and role
 * tracking to the native activity through TaiWanGameSdk. Native results arrive on the public
 * LoginDone, LoginCancel, LoginFailed and OnLogout methods. A cancelled or failed login starts a
 * new login at once, and so does a logout while the login window is still up. LoginDone either
 * goes on to the game server or, when the login window is gone, treats the result as an account
 * switch and returns the game to its logout state.
 */
using System;
using LitJson;
using UnityEngine;

public class TaiWanAndroidSdkMgr : TaiWanSdkManager
{
    private SDKManager mSDKManager;

    /// <summary>
    /// Overwritten with the callback URI of each ExecPay call.
    /// </summary>
    private string mPayCallBackUrl = "http://203.0.113.10:8081/sdk/qq";

    public override bool IsChannelHasExitDialog()
    {
        return false;
    }

    public override void Init()
    {
        base.Init();
        mIsInitialized = true;
    }

    /// <summary>
    /// Native logout notice: marks the logout and passes it on to SDKManager.
    /// </summary>
    public void OnLogout(string strMsg)
    {
        XLUtils.DebugLog("OnLogout", -1);
        mIsLogout = true;
        SDKManager.Instance.GameLogOut();
    }

    public override void Login()
    {
        ExecLogin();
    }

    public override void Logout()
    {
        base.Logout();
        mIsLogined = false;
        TaiWanGameSdk.logout();
        // Restarts login only when the login window's component still exists.
        if (AllWndInstance.Instance.LoginWndInstance.loginComp != null && AllWndInstance.Instance.LoginWndInstance.loginComp.transform != null)
        {
            Login();
        }
    }

    public void LoginDone(string jsonStr)
    {
        // The input is "session;user name", split on ';' whatever the parameter name says. Fewer
        // than two parts throws IndexOutOfRangeException.
        if (AllWndInstance.Instance.LoginWndInstance.loginComp != null && AllWndInstance.Instance.LoginWndInstance.loginComp.transform != null)
        {
            string[] array = jsonStr.Split(';');
            mSession = array[0];
            mUserName = array[1];
            mIsLogined = true;
            Debug.Log("Baidu LoginDone,UserName == " + mUserName);
            SDKManager.Instance.LoginGameServer();
        }
        else
        {
            // No login window means an account switch during play. Neutral characters and
            // battle-ship skill state are cleared before the state machine returns to logout.
            string[] array2 = jsonStr.Split(';');
            mSession = array2[0];
            mUserName = array2[1];
            mIsLogined = true;
            Debug.Log("TaiWan SwitchLoginDone,UserName == " + mUserName);
            cCharacterManager.Instance.ReleaseAllNeutralCharacter();
            BattleShipSkillMgr.Instance.OnFightFriendShip.Clear();
            BattleShipSkillMgr.Instance.GetEnemyShipSkill().Clear();
            BattleShipSkillMgr.Instance.ReSetOnfightSkill();
            BattleShipSkillMgr.Instance.ReSetOnfightEnemySkill();
            cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
        }
    }

    public override void GetClientID()
    {
        TaiWanGameSdk.GetClientID();
    }

    /// <summary>
    /// Cancel and failure reset the same way and then reopen login, so the prompt repeats until a
    /// login succeeds.
    /// </summary>
    public void LoginCancel(string resultCode)
    {
        base.Logout();
        Debug.Log("LoginCancel");
        mIsLogined = false;
        SDKManager.Instance.LoginCancel();
        Login();
    }

    public void LoginFailed(string resultCode)
    {
        Debug.Log("LoginFailed");
        base.Logout();
        mIsLogined = false;
        SDKManager.Instance.LoginCancel();
        Login();
    }

    public override void SetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        JsonData jsonData = new JsonData();
        jsonData["roleId"] = role_id;
        jsonData["roleName"] = role_name;
        jsonData["roleLevel"] = role_level;
        jsonData["zoneId"] = zone_id;
        jsonData["zoneName"] = zone_name;
        string jsonStr = jsonData.ToJson();
    }

    protected override void ExecLogin()
    {
        mIsLoginning = true;
        base.ExecLogin();
        TaiWanGameSdk.login();
    }

    protected override void ExecLogout()
    {
        base.ExecLogout();
        TaiWanGameSdk.logout();
    }

    protected override void ExecExit()
    {
        base.ExecExit();
        TaiWanGameSdk.exitSDK();
    }

    protected override void ExecPay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        base.ExecPay(moneyAmount, productName, productID, callbackURI, appOrderID);
        // Stores the callback URI before the native pay call.
        mPayCallBackUrl = callbackURI;
        TaiWanGameSdk.pay(moneyAmount, productName, productID, callbackURI, appOrderID);
    }

    protected override void ExecSetRoleDataOnCreatePlayer(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        // TaiWanGameSdk.TrackRoleCreated calls whatever activity method is named, so both
        // role-tracking overrides share it with different names and arguments.
        string functionName = "TrackRoleCreated";
        object[] args = new object[3]
        {
            role_id,
            zone_id,
            role_name
        };
        TaiWanGameSdk.TrackRoleCreated(functionName, args);
    }

    protected override void ExecSetRoleDataOnEntryGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        string functionName = "TrackEntryGame";
        object[] args = new object[2]
        {
            role_id,
            zone_id
        };
        TaiWanGameSdk.TrackRoleCreated(functionName, args);
    }
}
