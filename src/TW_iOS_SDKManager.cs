/*
 * Connects the game's SDK layer to native iOS code for one channel. Calls go out through the
 * imported native functions. Results come back through the public on* and LogoutSuccess methods,
 * which set the login flags, open id and token. Role data, payment and login info do nothing until
 * onAccountLogin has marked the user as logged in. Pay maps a game product ID to a store ID, drops
 * repeated taps and remembers the ID and amount, which onPaymentSuccess later reuses to report the
 * purchase. Each Track method sends a numbered step to the single native tracking call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class TW_iOS_SDKManager : SdkMgrBase
{
    /// <summary>
    /// Filled in by the native login callback and cleared again by every logout, cancel and exit
    /// path.
    /// </summary>
    private string m_OpenId;

    private string m_Authtoken;

    /// <summary>
    /// Time of the last accepted Pay call in seconds since startup. It starts at 0, so the first
    /// tap passes once two seconds of runtime have gone by.
    /// </summary>
    private float payTime;

    /// <summary>
    /// Amount from the most recent accepted Pay call, which onPaymentSuccess reports as the price.
    /// </summary>
    private uint moneyAmount;

    /// <summary>
    /// Maps game product IDs to store product IDs. Several game IDs share one store ID (37, 47 and
    /// 107 all map to the same entry). Looking up an ID that is not listed throws
    /// KeyNotFoundException.
    /// </summary>
    private static Dictionary<string, string> productID_Dic = new Dictionary<string, string>
    {
        {
            "37",
            "com.syvinor.fdiostw_60yb"
        },
        {
            "36",
            "com.syvinor.fdiostw_300yb"
        },
        {
            "35",
            "com.syvinor.fdiostw_605yb"
        },
        {
            "34",
            "com.syvinor.fdiostw_1200yb"
        },
        {
            "33",
            "com.syvinor.fdiostw_2450yb"
        },
        {
            "32",
            "com.syvinor.fdiostw_6200yb"
        },
        {
            "31",
            "com.syvinor.fdiostw_980ybzz"
        },
        {
            "30",
            "com.syvinor.fdiostw_300ybuc"
        },
        {
            "47",
            "com.syvinor.fdiostw_60yb"
        },
        {
            "46",
            "com.syvinor.fdiostw_300yb"
        },
        {
            "45",
            "com.syvinor.fdiostw_605yb"
        },
        {
            "44",
            "com.syvinor.fdiostw_1200yb"
        },
        {
            "43",
            "com.syvinor.fdiostw_2450yb"
        },
        {
            "42",
            "com.syvinor.fdiostw_6200yb"
        },
        {
            "41",
            "com.syvinor.fdiostw_980ybzz"
        },
        {
            "40",
            "com.syvinor.fdiostw_300ybuc"
        },
        {
            "107",
            "com.syvinor.fdiostw_60yb"
        },
        {
            "106",
            "com.syvinor.fdiostw_300yb"
        },
        {
            "105",
            "com.syvinor.fdiostw_605yb"
        },
        {
            "104",
            "com.syvinor.fdiostw_1200yb"
        },
        {
            "103",
            "com.syvinor.fdiostw_2450yb"
        },
        {
            "102",
            "com.syvinor.fdiostw_6200yb"
        },
        {
            "101",
            "com.syvinor.fdiostw_980ybzz"
        },
        {
            "100",
            "com.syvinor.fdiostw_300ybuc"
        },
        {
            "201",
            "com.syvinor.fdgptw_60pack"
        },
        {
            "301",
            "com.syvinor.fdgptw_120pack"
        },
        {
            "401",
            "com.syvinor.fdgptw_180pack"
        },
        {
            "501",
            "com.syvinor.fdgptw_390pack"
        },
        {
            "601",
            "com.syvinor.fdgptw_490pack"
        },
        {
            "701",
            "com.syvinor.fdgptw_790pack"
        }
    };

    /// <summary>
    /// Game product ID from the most recent accepted Pay call; it stays empty until the first one.
    /// </summary>
    private string productID = string.Empty;

    /// <summary>
    /// "__Internal" binds these to native functions linked into the app itself, as Unity does for
    /// iOS builds.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void AlertView(string title, string message);

    [DllImport("__Internal")]
    private static extern void DebugLog(string msg);

    [DllImport("__Internal")]
    private static extern void InitSDK();

    [DllImport("__Internal")]
    private static extern void LoginSDK();

    [DllImport("__Internal")]
    private static extern void AutoLoginSDK();

    [DllImport("__Internal")]
    public static extern void LogoutSDK();

    [DllImport("__Internal")]
    private static extern void SetRoleInfo(string info, string name);

    [DllImport("__Internal")]
    public static extern void SetAlias();

    [DllImport("__Internal")]
    public static extern void ShowReportWnd();

    [DllImport("__Internal")]
    private static extern void BuyItem(string itemId, string userInfo);

    [DllImport("__Internal")]
    private static extern void QueryUnconsumedPurchases(string UID);

    /// <summary>
    /// Single tracking entry point. Callers pass a step number and leave the fields their step does
    /// not use as empty strings.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void TranceAD(int step, string GAME_UID, string SERVER_ID, string PRODUCT_ID, string Price, string EVENT_NAME, string EVENT_ITEM, string EVENT_VALUE_STR, string CURRENCY);

    public override bool IsChannelHasExitDialog()
    {
        return false;
    }

    public override string GetUserName()
    {
        return mUserName;
    }

    public override string GetToken()
    {
        return m_Authtoken;
    }

    /// <summary>
    /// Returns null until a login callback has succeeded. After that it returns the token, the open
    /// id, an empty slot and channel id "34", in that order.
    /// </summary>
    public override string[] GetLoginInfoStrArray()
    {
        if (mIsLogined)
        {
            string channelId = 34.ToString();
            string[] result = new string[4]
            {
                m_Authtoken,
                m_OpenId,
                string.Empty,
                channelId
            };
            return result;
        }
        return null;
    }

    /// <summary>
    /// Reorders the arguments for SdkSetRoleInfo, which takes level and zone id before the role
    /// name.
    /// </summary>
    public override void SetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        SdkSetRoleInfo(role_id, role_level, zone_id, role_name, zone_name);
    }

    public override void SetRoleDataOnLevelUp(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        SetRoleData(role_id, role_name, role_level, zone_id, zone_name);
    }

    /// <summary>
    /// Only reports entering the game; no role info is sent to the SDK here.
    /// </summary>
    public override void SetRoleDataOnEntryGame(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        TrackEntryGame(role_id, zone_id);
    }

    /// <summary>
    /// Same reset as the cancel and logout callbacks, but without calling into native code.
    /// </summary>
    protected override void ExecExit()
    {
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = string.Empty;
        m_OpenId = string.Empty;
        m_Authtoken = string.Empty;
    }

    /// <summary>
    /// Expects "openId|token"; for example, "u1|t9" sets open id u1 and token t9. Data with no '|'
    /// leaves all state unchanged. The user name is not set here, so GetUserName keeps its earlier
    /// value.
    /// </summary>
    public void onAccountLogin(string data)
    {
        Debug.LogError("账号登录");
        string[] array = data.Split('|');
        if (array.Length >= 2)
        {
            mIsLogin = false;
            mIsLogined = true;
            mIsLogout = false;
            m_OpenId = array[0];
            m_Authtoken = array[1];
            TrackSignIn();
        }
    }

    public void onAccountLoginCancled()
    {
        Debug.LogError("登录取消");
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = string.Empty;
        m_OpenId = string.Empty;
        m_Authtoken = string.Empty;
    }

    /// <summary>
    /// Reports the product and amount saved by the last accepted Pay, so it depends on a Pay call
    /// coming first. The store ID comes from productID_Dic and the price is the raw amount as text.
    /// </summary>
    public void onPaymentSuccess()
    {
        TrackPurchase(Player.LocalPlayerID.ToString(), AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID.ToString(), productID_Dic[productID], moneyAmount.ToString());
    }

    public override void Init()
    {
        // A fixed GameObject name lets messages sent by object name from native code reach the
        // callback methods in this class.
        base.gameObject.name = "TW_iOS_SDKManager";
        mIsInitialized = true;
        InitSDK();
        Debug.LogError("Unity初始化SDK");
    }

    public override void Login()
    {
        LoginSDK();
    }

    public override void Logout()
    {
    }

    private void SdkSetRoleInfo(string roleId, string roleLevel, string serviceAreaID, string roleName, string serviceAreaName)
    {
        // Does nothing before login. The role-created event is tracked only when the game flags
        // the role as newly created.
        if (IsLogined)
        {
            Debug.LogError("设置角色信息->" + roleId + "|" + roleLevel + "|" + serviceAreaID + "|" + roleName + "|" + serviceAreaName);
            SetRoleInfo(roleId, roleName);
            if (GameApplication.Instance.IsCreateRole)
            {
                TrackRoleCreated(roleId, serviceAreaID);
            }
        }
    }

    public override void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        Debug.LogError("收到支付SDK" + moneyAmount);
        if (IsLogined)
        {
            // A call within two seconds of the last accepted one is dropped and does not update
            // payTime. For example: accepted at 10.0s, rejected at 11.5s, accepted at 12.1s.
            if (Time.realtimeSinceStartup - payTime > 2f)
            {
                payTime = Time.realtimeSinceStartup;
            }
            else
            {
                Debug.LogError("点击支付过于频繁，2秒一次");
                return;
            }
            // Passed to the native purchase as server ip:port:player id:game product id:order
            // id:SDK name, so the game's own ID travels next to the store ID.
            string userInfo = string.Concat(GameApplication.Instance.ServerIP, ":", GameApplication.Instance.ServerPort, ":", Player.LocalPlayerID, ":", productID, ":", appOrderID, ":", SDKManager.GetSDKName(false));
            Debug.Log("购买了" + productID + "<=====>" + productID_Dic[productID]);
            // Saved before BuyItem so that onPaymentSuccess can report this purchase.
            this.moneyAmount = moneyAmount;
            this.productID = productID;
            BuyItem(productID_Dic[productID], userInfo);
        }
    }

    public void ShowMsg(string msg)
    {
        Debug.LogError(msg);
    }

    /// <summary>
    /// Clears the same state as ExecExit and the cancel callback.
    /// </summary>
    public void LogoutSuccess()
    {
        Debug.LogError("Logout Success---Unity");
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = string.Empty;
        m_OpenId = string.Empty;
        m_Authtoken = string.Empty;
        Debug.Log("TW_iOS_SDKManager TRUE");
    }

    /// <summary>
    /// Only logs the data it receives.
    /// </summary>
    public void OnPaySuccess(string data)
    {
        ShowMsg("OnPaySuccess--->" + data);
    }

    /// <summary>
    /// Step 1 needs no fields. The methods below send steps 2 to 6 and fill in only the fields
    /// their step uses.
    /// </summary>
    public static void TrackSignIn()
    {
        TranceAD(1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void TrackNewGameUID(string game_uid)
    {
        TranceAD(2, game_uid, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void TrackRoleCreated(string game_uid, string server_id)
    {
        TranceAD(3, game_uid, server_id, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void TrackEntryGame(string game_uid, string server_id)
    {
        TranceAD(4, game_uid, server_id, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void TrackPurchase(string game_uid, string server_id, string product_id, string price)
    {
        TranceAD(5, game_uid, server_id, product_id, price, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void TrackEvent(string event_name, string game_uid, string server_id, string event_item, string event_value_str, string currency)
    {
        TranceAD(6, game_uid, server_id, string.Empty, string.Empty, event_name, event_item, event_value_str, currency);
    }
}
