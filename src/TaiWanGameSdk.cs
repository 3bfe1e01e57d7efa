/*
 * Static bridge to the Android side. Each call looks up the Unity player's current activity and
 * calls the Java method of the given name on it. pay builds the ten arguments the native purchase
 * expects. It derives the store product ID from the recharge table for game IDs under 200, and
 * from the amount otherwise. It saves the order id and extra data on SDKManager before the call.
 */
using System;
using UnityEngine;

public class TaiWanGameSdk : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.unity3d.player.UnityPlayer";

    private static string _debugInfo;

    private static string LogU3DCalling = "Unity3d {0} calling...";

    private static string ChanllenName = "com.syvinor.fdsecgptwl";

    private static string ChanllenPackName = "com.syvinor.fdgptwl";

    public static void initSDK()
    {
    }

    public static void login()
    {
        callSdkApi("Login");
    }

    public static void onSdkLoginDone(string token)
    {
    }

    public static void logout()
    {
        callSdkApi("Logout");
    }

    /// <summary>
    /// Unlike callSdkApi, this calls a static method on the player class itself rather than on the
    /// activity.
    /// </summary>
    public static string getSid()
    {
        log("Unity3D getUid calling...");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return androidJavaClass.CallStatic<string>("getSid", new object[0]);
        }
    }

    public static void exitSDK()
    {
        callSdkApi("Exit");
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(50f, 50f, Screen.width - 100, Screen.height - 100), _debugInfo);
    }

    public static void pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {
        object[] array = new object[10];
        array[0] = $"{AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID}";
        // The amount is scaled by ten, so 6 becomes "60".
        array[1] = $"{moneyAmount * 10u}";
        array[2] = productName;
        int result = 0;
        try
        {
            // A non-numeric ID leaves result at 0, which takes the table branch below.
            result = int.Parse(productID);
        }
        catch (Exception)
        {
        }
        if (result < 200)
        {
            RechargeStruct rechargeStruct = ViSealedDB<RechargeStruct>.Data(result);
            // Example: a record with RewardMoney 980 and an ID ending in 0 gives the suffix
            // _980ybzzuc, while RewardMoney 300 with ID 31 gives _300yb.
            array[3] = ChanllenName + "_" + rechargeStruct.RewardMoney + "yb";
            if (rechargeStruct.RewardMoney == 980)
            {
                array[3] = array[3] + "zz";
            }
            if (rechargeStruct.ID % 10 == 0)
            {
                array[3] = array[3] + "uc";
            }
            array[2] = rechargeStruct.Name;
        }
        else
        {
            // Pack IDs use the unscaled amount, so 60 gives _60pack.
            array[3] = string.Concat(ChanllenName, "_", moneyAmount, "pack");
        }
        Debug.Log("ProductID == " + array[3]);
        Debug.Log("ProductName == " + array[2]);
        array[4] = $"{callbackURI}";
        array[5] = "\u98de\u5200\u95ee\u60c5";
        array[6] = Player.LocalPlayer.Property.RoleName.Value;
        array[7] = $"{Player.LocalPlayerID}";
        array[8] = appOrderID;
        // Extra data in the form server ip:port:player id:game product id:order id:SDK name, also
        // stored as SDKManager.mExt.
        array[9] = $"{AllWndInstance.Instance.LoginWndInstance.selectedServer.serverIP}:{AllWndInstance.Instance.LoginWndInstance.selectedServer.serverPort}:{Player.LocalPlayerID}:{productID}:{appOrderID}:{SDKManager.GetSDKName(false)}";
        for (int index = 0; index < 10; index++)
        {
            Debug.Log(string.Format("param{0}=={1}", index, array[index]));
        }
        SDKManager.Instance.mOrderId = appOrderID;
        SDKManager.Instance.mExt = (string)array[9];
        callSdkApi("Pay", array);
    }

    public static void bindAccount()
    {
        callSdkApi("bindAccount");
    }

    public static void UIReporter(string ServerID, string RoleName)
    {
        object[] args = new object[2]
        {
            ServerID,
            RoleName
        };
        callSdkApi("UIReporter", args);
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }

    private static void logU3dCalling(string apiName)
    {
        log(string.Format(LogU3DCalling, apiName));
    }

    /// <summary>
    /// Disposes the Java class handle after the call and passes args as the Java method's
    /// parameters, in order.
    /// </summary>
    private static void callSdkApi(string apiName, params object[] args)
    {
        logU3dCalling(apiName);
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call(apiName, args);
        }
    }

    public static void GetClientID()
    {
        callSdkApi("GetClientID");
    }

    public static void TrackRoleCreated(string fuctionName, params object[] args)
    {
        callSdkApi(fuctionName, args);
    }

    public static void TrackAction(params object[] args)
    {
        callSdkApi("TrackAction", args);
    }
}
