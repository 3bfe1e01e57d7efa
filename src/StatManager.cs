/*
 * Sends gameplay statistics to a stat server as HTTP form posts. Each public Record method first
 * checks its own switch from ConstValue, and most also require the local player's level to lie
 * inside a configured range. It then fills a StatInfo with up to two values and passes it to
 * SendProgessStatData, which adds device, channel, server, role and screen details and posts the
 * form. The request object is not kept, so nothing here sees whether it arrived; each send is also
 * written to the log.
 */
using UnityEngine;


class StatManager
{
    /// <summary>
    /// Two optional string values sent as the int_1 and int_2 form fields; a null or empty value
    /// leaves its field out of the form.
    /// </summary>
    public class StatInfo
    {
        public string int_1;
        public string int_2;
    }


    private static void SendProgessStatData(string statType, StatInfo info = null)
    {
        // Without a stat server address no form is built and nothing is sent.
        if (string.IsNullOrEmpty(VersionChecker.instance.mStatServerAddr))
            return;
        // send progress data if enabled
        // get form
        WWWForm form = new WWWForm();
        // fill information
        form.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
        form.AddField("channel", SDKManager.GetSDKName(false));
        // Server and role fields are sent empty while there is no local player.
        form.AddField("server", Player.LocalPlayer == null ? string.Empty : GameApplication.Instance.ServerIP);       //添加所在服务器。SceneManager
        form.AddField("roleid", Player.LocalPlayer == null ? string.Empty : Player.LocalPlayer.ID.ToString());        
        form.AddField("type", statType);                    // 什么类型的数据
        form.AddField("network", string.Empty);
        form.AddField("resolution", Screen.width + "x" + Screen.height); //分辨率
        form.AddField("devicetype", SystemInfo.deviceModel);      //设备类型
        if (info != null)
        {
        if (info.int_1 != null && info.int_1.Length > 0)
            form.AddField("int_1", info.int_1);
        if (info.int_2 != null && info.int_2.Length > 0)
            form.AddField("int_2", info.int_2);
        }
        // send
        new WWW(VersionChecker.instance.mStatServerAddr, form);
    }

    /// <summary>
    /// 记录流程数据
    /// </summary>
    /// <param name="action"></param>
    /// <param name="int_1"></param>
    /// <param name="int_2"></param>
    public static void RecordMainStatData(string action, string int_1 = "", string int_2 = "")
    {
        // Sent only when this record type is switched on and the player's level is in range; int_1
        // and int_2 default to empty, so they are omitted unless given.
        if (!ConstValue.RecordMainStatData.Value)
            return;
        if (!CheckStatLevelInfo())
            return;
        StatInfo info = new StatInfo();
        info.int_1 = int_1;
        info.int_2 = int_2;
        SendProgessStatData(action, info);
        HayDebug.LogError("RecordMainStatData::::" + action + "::" + int_1 + "::" + int_2);
    }

    /// <summary>
    /// 记录场景切换时详情数据
    /// </summary>
    /// <param name="action"></param>
    /// <param name="costTime"></param>
    public static void RecordLoadingDetailTime(string action, float costTime)
    {
        if (!ConstValue.RecordLoadingDetailTime.Value)
            return;
        if (!CheckStatLevelInfo())
            return;
        StatInfo info = new StatInfo();
        // int_1 carries the current space ID from GameWorld.
        info.int_1 = GameWorld.Instance.SpaceID.ToString();
        // Time is sent in tenths of a second, truncated by the int cast: 1.27 becomes 12.7 and
        // then 12.
        info.int_2 = ((int)(costTime * 10)).ToString();
        SendProgessStatData(action, info);
        HayDebug.LogError("RecordLoadingDetailTime::::" + action + "::" + costTime);
    }

    /// <summary>
    /// 记录场景切换时BUG
    /// </summary>
    /// <param name="errorMsg"></param>
    public static void RecordLoadingError(string errorMsg)
    {
        // The error is logged before the switch check, so it appears in the log even when sending
        // is off; unlike the other records, there is no level check.
        HayDebug.LogError("RecordLoadingError::" + errorMsg);
        if (!ConstValue.RecordLoadingError.Value)
            return;
        StatInfo info = new StatInfo();
        info.int_1 = GameWorld.Instance.SpaceID.ToString();
        info.int_2 = errorMsg;
        // The type is the fixed string load_error, with the space ID and message as the two
        // values.
        SendProgessStatData("load_error", info);
    }

    /// <summary>
    /// 记录打开UI
    /// </summary>
    public static void RecordWndOpenOrClose(string type, string wndName, WndModuleDefine.WNDMODULE wndModule)
    {
        if (!ConstValue.RecordWndOpenOrClose.Value)
            return;

        // Windows in this list are never recorded, whether they are opening or closing.
        if (wndModule == WndModuleDefine.WNDMODULE.WND_WAITING_RESPONSE
            || wndModule == WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM
            || wndModule == WndModuleDefine.WNDMODULE.WND_TOUCHRESPONSE
            || wndModule == WndModuleDefine.WNDMODULE.WND_TouchNotice
            || wndModule == WndModuleDefine.WNDMODULE.WND_EFFECT
            || wndModule == WndModuleDefine.WNDMODULE.WND_DAMAGETEXT
            || wndModule == WndModuleDefine.WNDMODULE.WND_HUD
            || wndModule == WndModuleDefine.WNDMODULE.WND_FightPowerUp
            || wndModule == WndModuleDefine.WNDMODULE.WND_FateTip
            || wndModule == WndModuleDefine.WNDMODULE.WND_COVER
            || wndModule == WndModuleDefine.WNDMODULE.WND_PopNotice
            || wndModule == WndModuleDefine.WNDMODULE.WND_TIP_NOTICE
            || wndModule == WndModuleDefine.WNDMODULE.WND_HP
            || wndModule == WndModuleDefine.WNDMODULE.WND_PublicNotice
            || wndModule == WndModuleDefine.WNDMODULE.WND_GuidePageCommonTalk
            || wndModule == WndModuleDefine.WNDMODULE.WND_GuidePageHookButton
            || wndModule == WndModuleDefine.WNDMODULE.WND_PROMOTION_AD
            || wndModule == WndModuleDefine.WNDMODULE.WND_LETTER_WND
            || wndModule == WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND
            || wndModule == WndModuleDefine.WNDMODULE.WND_SKILLTEXT
            )
            return;
        if (!CheckStatLevelInfo())
            return;
        StatInfo info = new StatInfo();
        // Only the window name is sent; the type string passed in becomes the form's type field.
        info.int_1 = wndName.ToString();
        SendProgessStatData(type, info);
        HayDebug.LogError("RecordWndOpenOrClose::::" + type + "::" + wndName);
    }

    /// <summary>
    /// 判断角色等级是否处于统计范围内
    /// </summary>
    /// <returns>true表示处于在统计范围内 false表示不在统计范围内</returns>
    private static bool CheckStatLevelInfo()
    {
        // With no local player or property, the check passes, so records sent before a character
        // exists are not filtered by level. The bounds are inclusive: with min 10 and max 60,
        // levels 10 and 60 pass and 61 does not.
        if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null)
        {
            if (Player.LocalPlayer.Property.Level.Value > ConstValue.DoesStatMaxLevel.Value
                || Player.LocalPlayer.Property.Level.Value < ConstValue.DoesStatMinLevel.Value)
                return false;
        }
        return true; 
    }
}
