/*
 * Tracks login state for a channel SDK and gates each public SDK request on it. Login, Logout,
 * Pay, Exit and the SetRoleData methods check the protected flags, then either call a matching
 * protected virtual Exec method or write a debug log. Nothing in this class ever sets a flag to
 * true. A subclass must set mIsInitialized, and for most calls mIsLogined, before any request gets
 * through. doLogin clears the saved account in the login window before starting a login, while
 * AutoLogin goes straight to Login.
 */
using UnityEngine;

public class SdkMgrBase : MonoBehaviour {
    protected bool mIsInitialized          = false;
    protected bool mIsLogined              = false;
    protected bool mIsLogin                = false;
    protected bool mIsLogout               = false;
    protected bool mIsLoginning            = false;
    public static string KupaiUserName     = null;
    public string mSession                 = string.Empty;


    protected string mUserName             = "xlxlxlxl";

    public bool IsInitialized { get { return mIsInitialized; } }
    /// <summary>
    /// The result needs both flags, so once Init or Clear sets mIsInitialized to false this reads
    /// false, even if mIsLogined is still set.
    /// </summary>
    public virtual bool IsLogined { get { return mIsInitialized && mIsLogined; } }
    public virtual bool IsLogin { get { return mIsLogin; } }
    public virtual bool IsLogout { get { return mIsLogout; } }
    /// <summary>
    /// Login may still be refused by its own checks, but the saved account has already been cleared
    /// by then.
    /// </summary>
    protected void doLogin()
    {
        SetAccountSaveKey( string.Empty );       // 渠道登录, 清掉上次记录保存账号;
        Login();
    }

    /// <summary>
    /// If there is no login window, the account is not written to PlayerPrefs either. The welcome
    /// label and the enter-game button are refreshed only when loginComp exists.
    /// </summary>
    protected void SetAccountSaveKey(string account)
    {
        if( AllWndInstance.Instance.LoginWndInstance != null )
        {
            PlayerPrefs.SetString( ViConstValueDefine.AccountSaveKey, account );
            AllWndInstance.Instance.LoginWndInstance.currentAccount = account;
            if(AllWndInstance.Instance.LoginWndInstance.loginComp != null)
            {
                AllWndInstance.Instance.LoginWndInstance.loginComp.RefreshWelcomeLabelView();
                AllWndInstance.Instance.LoginWndInstance.loginComp.RefreshGoBtnEnterGameView();
            }
        }
    }



    /// <summary>
    /// After this, IsLogined, IsLogin and IsLogout all read false. Login can then pass its checks
    /// again once a subclass marks the manager initialized.
    /// </summary>
    public void Clear()
    {
        mIsInitialized = false;
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;

    }



    /// <summary>
    /// Only the second slot holds data, mUserName; the first and third are empty and the last is
    /// "0".
    /// </summary>
    public virtual string[] GetLoginInfoStrArray()
    {
        string[] loginInfo = new string[]
        {
            string.Empty,
            mUserName,
            string.Empty,
            "0"
        };
        return loginInfo;
    }

    /// <summary>
    /// Any override must leave mIsInitialized true, or every gated call below only logs and
    /// returns.
    /// </summary>
    public virtual void Init()
    {
        mIsInitialized = false;
    }

    public virtual void Release()
    {

    }

    public virtual bool IsChannelHasExitDialog()
    {
        return false;
    }

    public virtual string GetUserName()
    {
        return string.Empty;
    }

    public virtual string GetToken()
    {
        return string.Empty;
    }

    public virtual void AppendToNetOs()
    {

    }


    // 客户端UI模块:登陆界面自动登陆:使用渠道的接口直接登陆, 不打开账号密码登陆界面;
    public void AutoLogin()
    {
        // Unlike doLogin, this keeps the saved account as it is.
        XLUtils.DebugLog("AutoLogin,AutoLogin",-1);
        Login();
    }

    protected virtual string GetObjectString()
    {
        return gameObject.name;
    }

    /// <summary>
    /// By default these only log. Overrides do the channel work and update the state flags.
    /// </summary>
    protected virtual void ExecLogin() { XLUtils.DebugLog("ExecLogin,ExecLogin,ExecLogin",-1); }
    protected virtual void ExecLogout() { XLUtils.DebugLog("ExecLogout,ExecLogout,ExecLogout",-1); }
    protected virtual void ExecExit() { XLUtils.DebugLog("ExecExitExecExit",-1); }
    protected virtual void ExecSetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "") { }
    protected virtual void ExecSetRoleDataOnLevelUp(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "") { }
    protected virtual void ExecSetRoleDataOnCreatePlayer(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "") { }
    protected virtual void ExecSetRoleDataOnExitGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "") { }
    protected virtual void ExecSetRoleDataOnEntryGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "") { }

    protected virtual void ExecPay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID) { XLUtils.DebugLog("PayPayPay",-1); }

    /// <summary>
    /// ExecLogin runs only when the manager is initialized and neither IsLogin nor IsLogined is
    /// true. For example, a second call after a successful login only logs. The check uses the
    /// virtual properties, so an override of those changes this gate too.
    /// </summary>
    public virtual void Login()
    {
        if (mIsInitialized && !IsLogin && !IsLogined)
        {
            ExecLogin();
        }
        else
        {
            XLUtils.DebugLog("Login,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined + " mIsLogin:" + mIsLogin,-1);
        }
    }

    /// <summary>
    /// Logout requires an active login, IsLogined, and IsLogout still false.
    /// </summary>
    public virtual void Logout()
    {
        if (mIsInitialized && !IsLogout && IsLogined)
        {
            ExecLogout();
        }
        else
        {
            XLUtils.DebugLog("Logout,mIsInitialized:" + mIsInitialized + " mIsLogout:" + mIsLogout,-1);
        }
    }

    /// <summary>
    /// Exit needs only initialization, so it also runs when no one is logged in.
    /// </summary>
    public virtual void Exit()
    {
        if (mIsInitialized)
        {
            ExecExit();
        }
        else
        {
            XLUtils.DebugLog("Exit,mIsInitialized:" + mIsInitialized,-1);
        }
    }

    /// <summary>
    /// Each SetRoleData variant is gated on IsLogined alone, which already includes mIsInitialized.
    /// </summary>
    public virtual void SetRoleData( string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        if (IsLogined)
        {
            ExecSetRoleData(role_id, role_name, role_level, zone_id, zone_name);
        }
        else
        {
            XLUtils.DebugLog("SetRoleData,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined,-1);
        }
    }

    public virtual void SetRoleDataOnCreatePlayer(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        if (IsLogined)
        {
            ExecSetRoleDataOnCreatePlayer(role_id, role_name, role_level, zone_id, zone_name);
        }
        else
        {
            XLUtils.DebugLog("SetRoleDataOnCreatePlayer,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined,-1);
        }
    }
    public virtual void SetRoleDataOnExitGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        if( IsLogined )
        {
            ExecSetRoleDataOnExitGame( role_id, role_name, role_level, zone_id, zone_name );
        }
        else
        {
            XLUtils.DebugLog( "SetRoleDataOnExitGame,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined,-1 );
        }
    }

    public virtual void SetRoleDataOnLevelUp( string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "" )
    {
        if( IsLogined )
        {
            ExecSetRoleDataOnLevelUp( role_id, role_name, role_level, zone_id, zone_name );
        }
        else
        {
            XLUtils.DebugLog( "SetRoleDataOnLevelUp,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined,-1 );
        }
    }

    public virtual void SetRoleDataOnEntryGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        if (IsLogined)
        {
            ExecSetRoleDataOnEntryGame(role_id, role_name, role_level, zone_id, zone_name);
        }
        else
        {
            XLUtils.DebugLog("SetRoleDataOnEntryGame,mIsInitialized:" + mIsInitialized + " mIsLogined:" + mIsLogined,-1);
        }

    }

    /// <summary>
    /// Reads Player.LocalPlayer, so a local player must exist. The stored value is integer-divided
    /// by 100, then 28800 is subtracted. For example, 170000000000 becomes 1700000000, then
    /// 1699971200, returned as a decimal string.
    /// </summary>
    public virtual string GetRoleCreateTime()
    {
        return string.Format("{0}",((ulong)Player.LocalPlayer.Property.FirstLoginTime.Value/100ul-28800ul));
    }

    /// <summary>
    /// Pay uses the same gate as Logout. Its log line shows mIsInitialized and mIsLogout but not
    /// mIsLogined, the flag that most often blocks the call.
    /// </summary>
    public virtual void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        if (mIsInitialized && !IsLogout && IsLogined)
        {
            ExecPay(moneyAmount, productName, productID, callbackURI, appOrderID);
        }
        else
        {
            XLUtils.DebugLog("Pay,mIsInitialized:" + mIsInitialized + " mIsLogout:" + mIsLogout,-1);
        }
    }

    public virtual void GetClientID()
    { }
}
