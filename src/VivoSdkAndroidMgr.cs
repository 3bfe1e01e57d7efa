/*
 * Connects an Android account and payment SDK to the game. Awake runs Init, which stores the
 * current Unity activity in ao, and every later SDK request is a method call on that object. The
 * public onAccountLogin and onAccountLoginCancled methods receive login results and fill the user
 * name, open id and token read by GetToken and GetLoginInfoStrArray. Pay first posts a signed
 * order to a remote trade service, then ContinuePay hands the returned order number and access key
 * to the Java Pay method. Role updates and payments are dropped while not logged in.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections;
using UnityEngine;
using LitJson;

public class VivoSdkAndroidMgr : VivoSdkMgr
{
    string m_OpenId;
    string m_Authtoken;
    private AndroidJavaObject ao;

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
    public override string[] GetLoginInfoStrArray()
    {
        // When logged in, returns token, open id, an empty string and a null channel in that
        // order; otherwise returns null.
        if (mIsLogined)
        {
            System.String channel = null;

            string[] strs = new string[] { m_Authtoken, m_OpenId, String.Empty, channel };
            return strs;
        }
        return null;
    }

    public override void SetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        // The arguments are reordered here, so the string built in SdkSetRoleInfo reads
        // id|level|zone id|role name|zone name.
        SdkSetRoleInfo(role_id, role_level, zone_id, role_name, zone_name);
    }
    public override void SetRoleDataOnLevelUp(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {
        // Level-ups send exactly the same role message as SetRoleData.
        SetRoleData(role_id, role_name, role_level, zone_id, zone_name);
    }

    protected override void ExecExit()
    {
        // Exit only resets local login state and credentials; nothing is sent to the SDK.
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = String.Empty;
        m_OpenId = String.Empty;
        m_Authtoken = String.Empty;
    }

    public void onAccountLogin(string data)
    {
        Debug.LogError("账号登录");
        // Expects user name|open id|token; with fewer than three fields the callback returns and
        // all login state stays as it was, while extra fields are ignored.
        string[] loginFields = data.Split('|');
        if (loginFields.Length < 3)
        {
            return;
        }

            // State and credentials are set before LoginGameServer is called, so they are already
            // in place during that call.
            mIsLogin = false;
            mIsLogined = true;
            mIsLogout = false;

            mUserName = loginFields[0];
            m_OpenId = loginFields[1];
            m_Authtoken = loginFields[2];
            SDKManager.Instance.LoginGameServer();
    }

    public void onAccountLoginCancled()
    {
        Debug.LogError("登录取消");
        // Clears everything and then calls Login again, reopening the SDK login, so each cancel
        // brings the login back up.
        mIsLogined = false;
        mIsLogin = false;
        mIsLogout = false;
        mUserName = String.Empty;
        m_OpenId = String.Empty;
        m_Authtoken = String.Empty;
        Login();
    }
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    public override void Init()
    {
        // Reads UnityPlayer.currentActivity; ao stays null until this runs, and Login,
        // SdkSetRoleInfo and ContinuePay all call through it.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ao = jc.GetStatic<AndroidJavaObject>("currentActivity");
        mIsInitialized = true;
    }

    public override void Login()
    {
        // Only asks the SDK to start its login; no result is returned here, and the callbacks
        // above update the state.
        ao.Call("SdkLogin", new object[] { });
    }

    /// <summary>
    /// 设置角色信息
    /// </summary>
    void SdkSetRoleInfo(string roleId, string roleLevel, string serviceAreaID, string roleName, string serviceAreaName)
    {
        // Role info sent before login is dropped, not queued.
        if (!IsLogined)
        {
            return;
        }
        
        Debug.LogError("Unity设置角色信息 roleid=" + roleId + " roleLevel" + roleLevel + " roleName" + roleName);
        // Fields are joined with '|' in the order id, level, zone id, name, zone name; a '|'
        // inside any value would shift the fields that follow it.
        ao.Call("SetRoleInfo", new object[] { roleId + "|" + roleLevel + "|" + serviceAreaID + "|" + roleName + "|" + serviceAreaName });
    }

    public override void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        // Payments are ignored unless logged in, and nothing reports the refusal to the caller.
        if (!IsLogined)
        {
            return;
        }

        //产品、商户信息
        string cpId = "YOUR_CP_ID";
        string appId = "YOUR_APP_ID";
        string cpOrderNumber = appOrderID;
        string notifyUrl = callbackURI;
        string orderTime = DateTime.Now.ToString("yyyyMMddHHmmss");
         // Scales the amount by 100 before turning it into text; for example, 6 becomes "600".
         string orderAmount = moneyAmount * 100 + "";
        string orderTitle = productName;
        string orderDesc = productName;
        // extInfo packs server address, port, player id and product id with ':', and the same text
        // is both signed and posted.
        string extInfo = GameApplication.Instance.ServerIP + ":" 
            + GameApplication.Instance.ServerPort + ":" 
            + Player.LocalPlayerID + ":" + productID;
        //常量设置
        string version = "1.0.0";
        string appKey = "YOUR_APP_KEY";

        // Payload for the later Java Pay call: {0} and {1} are left open for the order number and
        // access key that ContinuePay fills, and the product name fills both the title and
        // description slots.
        string str = "{0}|{1}|" + productName + "|" + productName + "|" + orderAmount + "|" + Player.LocalPlayerID + "|" + Player.LocalPlayer.Name + "|" + GameApplication.Instance.ServerIP + ":"
            + GameApplication.Instance.ServerPort + ":" + Player.LocalPlayerID + ":" + productID + "|" + Player.LocalPlayer.Property.VIPLevel.Value
            + "|" + Player.LocalPlayer.Property.Level.Value + "|" + AllWndInstance.Instance.LoginWndInstance.selectedServer.serverName;

        // Fields are joined as key=value pairs in alphabetical key order, and the lowercase MD5
        // hex of appKey is appended after a final '&'. The signature is the MD5 of that whole
        // string, so changing any signed field or its order changes the signature.
        string sourceString = "appId=" + appId + "&cpId=" + cpId + "&cpOrderNumber=" + cpOrderNumber + "&extInfo=" + extInfo + "&notifyUrl=" + notifyUrl + "&orderAmount=" + orderAmount + "&orderDesc=" + orderDesc + "&orderTime=" + orderTime + "&orderTitle=" + orderTitle + "&version=" + version + "&" + GetMD5(appKey);
        string signature = GetMD5(sourceString);

        // The form carries the same values that were signed, plus version, signMethod and
        // signature.
        WWWForm form = new WWWForm();
        form.AddField("version", version);
        form.AddField("signMethod", "MD5");
        form.AddField("signature", signature);
        form.AddField("cpId", cpId);
        form.AddField("appId", appId);
        form.AddField("cpOrderNumber", cpOrderNumber);
        form.AddField("notifyUrl", notifyUrl);
        form.AddField("orderTime", orderTime);
        form.AddField("orderAmount", orderAmount);
        form.AddField("orderTitle", orderTitle);
        form.AddField("orderDesc", orderDesc);
        form.AddField("extInfo", extInfo);
        WWW www = new WWW("https://pay.vivo.com.cn/vcoin/trade", form);
        // The request is started here and finished in the coroutine, so Pay returns before any
        // response arrives.
        StartCoroutine(ContinuePay(www, str));
    }

    IEnumerator ContinuePay(WWW www, string data)
    {
        yield return www;

        if (www.isDone)
        {
            string json = Encoding.UTF8.GetString(www.bytes);
            Debug.LogError("收到的json:" + json);
            try
            {
                // A parse error or a missing key is caught below and only logged, and no payment
                // call is made in that case.
                JsonData dic = JsonMapper.ToObject<JsonData>(json);
                if (dic == null)
                {
                    Debug.LogError("error,json string can't parse to list!!");
                    yield break;
                }
                if (dic.Count < 1)
                {
                    Debug.LogError("json list length = " + dic.Count);
                    yield break;
                }
                // Only respCode "200" goes on to the SDK; any other code is logged and the payment
                // stops there.
                if (dic["respCode"].ToString() == "200")
                {
                    string accessKey = dic["accessKey"].ToString();
                    string orderNumber = dic["orderNumber"].ToString();
                    string orderAmount = dic["orderAmount"].ToString();


                    // Fills {0} with the order number and {1} with the access key; a literal brace
                    // in any name or server field embedded in data makes Format throw, which the
                    // catch logs.
                    data = string.Format(data, orderNumber, accessKey);


                    Debug.LogError("Pay -> " + orderNumber);
                    ao.Call("Pay", new object[] { data });
                }
                else
                {
                    Debug.LogError("返回码不是200，是" + dic["respCode"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
        else
        {
            Debug.LogError("获取响应失败！");
        }
    }


    //将字符串转换成32位16进制数字（MD5）
    string GetMD5(string str)
    {
        MD5 md5 = MD5.Create();//实例化一个md5对像
        // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] md5Bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < md5Bytes.Length; i++)
        {
            // Each byte becomes two uppercase hex digits, padded so that 0x0A gives "0A", and the
            // whole string is then lowercased; 16 bytes yield 32 characters.
            sb.Append(md5Bytes[i].ToString("X").PadLeft(2, '0'));
        }
        return sb.ToString().ToLower();
    }

    /// <summary>
    /// Url编码
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string UrlEncode(string str)
    {
        StringBuilder sb = new StringBuilder();
        byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); //默认是System.Text.Encoding.Default.GetBytes(str)
        for (int i = 0; i < byStr.Length; i++)
        {
            // Every UTF-8 byte is escaped, letters included; for example, 'a' (0x61) becomes
            // "%61".
            sb.Append(@"%" + System.Convert.ToString(byStr[i], 16));
        }

        return (sb.ToString()).ToLower();
    }
}
