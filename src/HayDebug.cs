/// <summary>
/// 游戏日志：信息、警告与错误写入引擎日志
/// </summary>
public class HayDebug
{
    /// <summary>
    /// 主控角色测试模式（开启时角色由测试用的行为控制驱动）
    /// </summary>
    public static bool m_s_bIsTestMainControl = false;

    /// <summary>
    /// All three methods forward the message straight to UnityEngine.Debug. Unlike HayUtil.Debug,
    /// no switch can turn them off, and m_s_bIsTestMainControl is not read here.
    /// </summary>
    public static void Log(object _message)
    {
        UnityEngine.Debug.Log(_message);
    }

    public static void LogWarning(object _message)
    {
        UnityEngine.Debug.LogWarning(_message);
    }

    public static void LogError(object _message)
    {
        UnityEngine.Debug.LogError(_message);
    }
}
