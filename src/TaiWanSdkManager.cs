/*
 * Shared Taiwan channel base that reads the session id from the Android player class, reports
 * session, user name, blank and channel id "33", and forwards exit.
 */
using UnityEngine;

public class TaiWanSdkManager : SdkMgrBase
{
    public string GetSid()
    {
        return TaiWanGameSdk.getSid();
    }

    public override string[] GetLoginInfoStrArray()
    {
        string channelId = 33.ToString();
        string[] result = new string[4]
        {
            mSession,
            mUserName,
            string.Empty,
            channelId
        };
        return result;
    }

    public void Exit()
    {
        TaiWanGameSdk.exitSDK();
    }
}
