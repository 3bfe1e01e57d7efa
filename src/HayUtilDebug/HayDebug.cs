namespace HayUtilDebug
{
    /// <summary>
    /// 工具模块日志（写入游戏日志）
    /// </summary>
    public class HayDebug
    {
        public static void LogWarning(object _message)
        {
            global::HayDebug.LogWarning(_message);
        }

        public static void LogError(object _message)
        {
            global::HayDebug.LogError(_message);
        }
    }
}
