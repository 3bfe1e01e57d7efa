namespace HayUtility.CommonDebug
{
    /// <summary>
    /// 通用日志（写入游戏日志）
    /// </summary>
    public class HayDebug
    {
        public static void Log(object _message)
        {
            global::HayDebug.Log(_message);
        }

        public static void LogError(object _message)
        {
            global::HayDebug.LogError(_message);
        }
    }
}
