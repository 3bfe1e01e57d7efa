using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;


//-------------------------------------------------------------------------
public class SDKManager
{
    static SDKManager mInstance = null;
    SDKManager()
    {
        if (mInstance != null)
        {
            return;
        }
        mInstance = this;
    }

    public static SDKManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                new SDKManager();
            }
            return mInstance;
        }
    }

    private GameObject sdkMgrObj;

    #region Mat_Test
#if UNITY_IPHONE && !UNITY_EDITOR
    [DllImport("__Internal")]
    public static extern string getIOSAppVersion();
    [DllImport("__Internal")]
    private static extern string getIOSBundleID();
#endif
    #endregion
    //-------------------------------------------------------------------------

    #region API
    Dictionary<String,String> LoginInfoDic = new Dictionary<string, string>();

    public bool mIsNeedAutoLogin = true;

    public ViRPCLoginType mViRPCLoginType;

    public string mOrderId = string.Empty;
    public string mExt = string.Empty;

    // 使用指定渠道号编译的
    public uint GetAppChannel()
    {
#if USE_VANDROID
        return 0;
#elif USE_VOFFICIAL
        return 1;
#elif USE_V91
        return 3;
#elif USE_VJINLI
        return 4;
#elif USE_VAPPSTORE
	    return 6;
#elif USE_VHUAWEI
	    return 7;
#elif USE_VANZHI
	    return 8;
#elif USE_ZHONGXING
        return 9;
#else
        return 0;
#endif
    }

    public VersionPair BundleVersionPair
    {
        get
        {
            return VersionPair.ConvertFromString(BundleVersion);
        }
    }

    public string BundleVersion
    {
        get
        {
            return PublishVersion.VersionMessage;
        }
    }

    public void InitSdk()
    {
        XLUtils.DebugLog("InitSdk");
        if (sdkMgrObj != null)
        {
            XLUtils.DebugLog("InitSdk,sdkMgrObj != null");
            return;
        }

        sdkMgrObj = new GameObject("SDKManager");
        GameObject.DontDestroyOnLoad(sdkMgrObj);
        Debug.Log("PushString");
        InitTaiWanSdk();
    }
    SdkMgrBase mSdkMgr;

    private void InitTaiWanSdk()
    {
        if (mSdkMgr == null)
        {
            GameObject sdkObj = new GameObject("TaiWanSdkManager");
            mSdkMgr = sdkObj.AddComponent<TaiWanAndroidSdkMgr>();
            mSdkMgr.transform.parent = sdkMgrObj.transform;            
            mSdkMgr.Init();            
        }
    }

    public void CallRawSdkApi(String className, String apiName, params object[] args)
    {
        Debug.Log("Unity3D callRawSdkApi " + className + " " + apiName + " calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(className))
        {
            jc.CallStatic(apiName, args);
        }
    }

    public bool OnLogout()
    {
        XLUtils.DebugLog("OnLogout");
        TalkingDataGA.OnEvent("5");  // TDGA日志

        if (mSdkMgr != null)
        {
            XLUtils.DebugLog("OnLogout,mSdkMgr != null");
            mSdkMgr.Logout();
            return true;
        }
        return false;
    }

    public bool OnLogin()
    {
        if (mSdkMgr != null)
        {
            mSdkMgr.Login();
            return true;
        }
        return false;
    }

    public bool IsLogin()
    {
        if (mSdkMgr != null)
            return mSdkMgr.IsLogined;
        else
            return false;
    }

    public void SDKExit()
    {
        if (mSdkMgr != null)
            mSdkMgr.Exit();
    }

    public void AutoLogin()
    {
        if (!IsInitialized)
        {
            mIsNeedAutoLogin = true;
            XLUtils.DebugLog("SDKManager,AutoLogin,!IsInitialized");
            return;
        }

        if (AllWndInstance.Instance.LoginWndInstance.loginComp != null
         && AllWndInstance.Instance.LoginWndInstance.loginComp.transform != null
          && mSdkMgr != null)
        {
            mSdkMgr.AutoLogin();
        }
    }

    public bool IsInitialized
    {
        get
        {
            if (mSdkMgr != null)
                return mSdkMgr.IsInitialized;
            return false;
        }
    }

    // Fill log in info
    public void InitLoginInfo()
    {
        LoginInfoDic.Clear();
        if (mSdkMgr != null)
        {
            String[] loginInfoStrArray = mSdkMgr.GetLoginInfoStrArray();
            if (loginInfoStrArray != null)
            {
                LoginInfoDic.Add("Session", loginInfoStrArray[0]);
                LoginInfoDic.Add("Uid", loginInfoStrArray[1]);
                LoginInfoDic.Add("Channel", loginInfoStrArray[2]);
                LoginInfoDic.Add("SdkType", loginInfoStrArray[3]);

                XLUtils.DebugLog("Uid:" + loginInfoStrArray[1]);
            }
            else
                Debug.LogError("Not Login State!");
        }
        else
        {
            LoginInfoDic.Add("Session", String.Empty);
            LoginInfoDic.Add("Uid", "xlxlxlxl");
            LoginInfoDic.Add("Channel", String.Empty);
            LoginInfoDic.Add("SdkType", "0");
        }
    }

    public Dictionary<String, String> GetLoginInfo()
    {
        return LoginInfoDic;
    }

    public String LoginUID
    {
        get
        {
            if (LoginInfoDic == null || !LoginInfoDic.ContainsKey("Uid"))
                return (String.Empty);
            else
                return LoginInfoDic["Uid"];
        }
    }

    TDGAAccount account = null;
    public void SetRoleData(String role_id, String role_name,
        String role_level = "1", String zone_id = "", String zone_name = "")
    {
        Int32 iLevel = 0;
        account = TDGAAccount.SetAccount(role_id);
        if (Int32.TryParse(role_level, out iLevel))
        {
            LoginWnd.SetLastRoleLevel(iLevel);
            account.SetLevel(iLevel);
            account.SetGameServer(zone_id);
            account.SetAccountName(role_name);
        }

        if (mSdkMgr != null)
            mSdkMgr.SetRoleData(role_id, role_name, role_level, zone_id, zone_name);
    }

    public void SetRoleDataOnLevelUp(String role_id, String role_name,
        String role_level = "1", String zone_id = "", String zone_name = "")
    {
        Int32 iLevel = 0;
        account = TDGAAccount.SetAccount(role_id);
        if (Int32.TryParse(role_level, out iLevel))
        {
            LoginWnd.SetLastRoleLevel(iLevel);
            account.SetLevel(iLevel);
            account.SetGameServer(zone_id);
            account.SetAccountName(role_name);
        }

        if (mSdkMgr != null)
            mSdkMgr.SetRoleDataOnLevelUp(role_id, role_name, role_level, zone_id, zone_name);
    }

    public void SetRoleDataOnCreatePlayer(String role_id, String role_name,
        String role_level = "1", String zone_id = "", String zone_name = "")
    {
        Int32 iLevel = 0;
        account = TDGAAccount.SetAccount(role_id);
        if (Int32.TryParse(role_level, out iLevel))
        {
            LoginWnd.SetLastRoleLevel(iLevel);
            account.SetLevel(iLevel);
            account.SetGameServer(zone_id);
            account.SetAccountName(role_name);
        }

        if (mSdkMgr != null)
            mSdkMgr.SetRoleDataOnCreatePlayer(role_id, role_name, role_level, zone_id, zone_name);
    }

    public void SetSetRoleDataOnExitGame(String role_id, String role_name,
        String role_level = "1", String zone_id = "", String zone_name = "")
    {
        Int32 iLevel = 0;
        account = TDGAAccount.SetAccount(role_id);
        if (Int32.TryParse(role_level, out iLevel))
        {
            LoginWnd.SetLastRoleLevel(iLevel);
            account.SetLevel(iLevel);
            account.SetGameServer(zone_id);
            account.SetAccountName(role_name);
        }

        if (mSdkMgr != null)
            mSdkMgr.SetRoleDataOnExitGame(role_id, role_name, role_level, zone_id, zone_name);
    }

    public void SetRoleDataOnEntryGame(String role_id, String role_name,
        String role_level = "1", String zone_id = "", String zone_name = "")
    {
        Int32 iLevel = 0;
        account = TDGAAccount.SetAccount(role_id);
        if (Int32.TryParse(role_level, out iLevel))
        {
            LoginWnd.SetLastRoleLevel(iLevel);
            account.SetLevel(iLevel);
            account.SetGameServer(zone_id);
            account.SetAccountName(role_name);
        }

        if (mSdkMgr != null)
            mSdkMgr.SetRoleDataOnEntryGame(role_id, role_name, role_level, zone_id, zone_name);
    }

    public bool HasSdk()
    {
        return mSdkMgr != null;
    }

    public void AppendToNetOs()
    {
        if (mSdkMgr != null)
            mSdkMgr.AppendToNetOs();
    }

    public bool IsChannelHasExitDialog()
    {
        if (mSdkMgr != null)
            return mSdkMgr.IsChannelHasExitDialog();
        return false;
    }

    public void LoginGameServer()
    {
        if (AllWndInstance.Instance.LoginWndInstance.loginComp != null)
        {
            AllWndInstance.Instance.LoginWndInstance.loginComp.AllowLoginGame();
        }
    }

    public void Pay(UInt32 moneyAmount, string productName, string productID, String callbackURI, String appOrderID)
    {
        String itemName = productName;
        Int32 outInt;

        if ((Int32.TryParse(productID, out outInt)) && (outInt < 200))
        {
            itemName = ViSealedDB<RechargeStruct>.Data(outInt).Name;
        }

        TDGAVirtualCurrency.OnChargeRequest(appOrderID, itemName, moneyAmount, "NTD", moneyAmount, "第三方");

        if (mSdkMgr != null)
            mSdkMgr.Pay(moneyAmount, productName, productID, callbackURI, appOrderID);

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("playerLevel", Player.LocalPlayer.Level);
        dic.Add("reChargeMonet", moneyAmount);
        dic.Add("productID", productID);
        TalkingDataGA.OnEvent("4", dic); // 添加充值的统计        
    }

    public void LoginCancel()
    {
    }

    public void LoginTimeOut()
    {
    }

    /// <summary>
    /// 回到游戏登陆界面
    /// </summary>
    /// <returns></returns>
    public bool GameLogOut()
    {
        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.LOGINSTATE)
        {
            cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
            return false;
        }
        return true;
    }

    #region QQ3366Charge
    public bool mbIsDone = true;
    IEnumerator LastQQChargeCoroutine = null;
    String QQChargeUrl = String.Empty;
    public Action ClearQQCharge;
    public void StartQQCharge(String url)
    {
        if (LastQQChargeCoroutine != null)
        {
            Main.instance.StopCoroutine(LastQQChargeCoroutine);
            LastQQChargeCoroutine = null;
        }

        mbIsDone = false;
        QQChargeUrl = url;
        LastQQChargeCoroutine = QQChargeHTTP_Coroutine();
        Main.instance.StartCoroutine(LastQQChargeCoroutine);
    }

    public System.Collections.IEnumerator CreateOrderThenPay(String OrderURL, String orderID,
            string rechargeProductID, uint rechargeMoneyAmount, Action callback)
    {
        bool makeCall = true;
        string session;
        if (LoginInfoDic.Count > 0)
        {
            session = LoginInfoDic.ContainsKey("Session") ? LoginInfoDic["Session"] : string.Empty;
        }
        else
            session = string.Empty;
        try
        {
            if (!String.IsNullOrEmpty(OrderURL) && mSdkMgr != null && Player.LocalPlayer != null)
            {
                WWWForm form = new WWWForm();
                form.AddField("channel", ((int)Instance.mViRPCLoginType).ToString());
                form.AddField("channel_name", GetSDKName());
                form.AddField("order_server", orderID);
                form.AddField("order_channel", session);
                form.AddField("player_id", Player.LocalPlayerID.ToString());
                form.AddField("product_id", rechargeProductID);
                form.AddField("amount", rechargeMoneyAmount.ToString());
                using (WWW www = new WWW(OrderURL, form))
                {
                    yield return www; // I yield the result so I won't continue until it's done.

                    Debug.Log("CreateOrder Result: " + www.text);

                    if (!string.IsNullOrEmpty(www.error))
                    {
                        Debug.LogError("CreateOrder error: " + www.error);
                        makeCall = false;
                    }
                    else
                    {
                        makeCall = www.text.ToLower() != "fail";
                    }
                }
            }
        }
        finally
        {
            if (makeCall && callback != null)
                callback();
        }
        yield break;
    }

    IEnumerator QQChargeHTTP_Coroutine()
    {
        while (!mbIsDone)
        {
            if (String.IsNullOrEmpty(QQChargeUrl))
            {
                mbIsDone = true;
                yield break;
            }
            string uriString = QQChargeUrl;
            Debug.Log("OnQQChargeHttp " + uriString);

            using (WWW coWWW = new WWW(uriString))
            {
                yield return coWWW;
                if (coWWW.isDone && String.IsNullOrEmpty(coWWW.error))
                {
                    mbIsDone = true;
                    QQChargeUrl = String.Empty;
                    if (ClearQQCharge != null)
                        ClearQQCharge();
                }
                else
                    Debug.LogError(coWWW.error);

                Debug.Log("OnQQChargeHttp " + mbIsDone);
            }

            if (mbIsDone)
                break;

            yield return new WaitForSeconds(2);
        }
        LastQQChargeCoroutine = null;
    }
    #endregion

    public void getClientID()
    {
        if (mSdkMgr != null)
            mSdkMgr.GetClientID();
    }

    #region Android Property
    public static string BundleID
    {
        get
        {
            if (!String.IsNullOrEmpty(_BundleID))
                return _BundleID;

            try
            {
                _BundleID = String.Empty;
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                if (jc != null)
                {
                    AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    if (context != null)
                    {
                        _BundleID = context.Call<String>("getPackageName");
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }

            Debug.Log("BundleID Fetched " + _BundleID);
            return _BundleID;
        }
    }
    static String _BundleID = String.Empty;

    #endregion

    public static string GetSDKName(bool IgnoreEditor = false)
    {
        string sdkname = "renyou";

        sdkname = "taiwan_gp";//force overload
        return sdkname;
    }
    #endregion
}
