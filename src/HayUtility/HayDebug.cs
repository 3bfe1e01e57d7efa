namespace HayUtility
{
    /// <summary>
    /// 工具模块日志（写入游戏日志）
    /// </summary>
    public class HayDebug
    {
        public static void Log(object _message)
        {
            global::HayDebug.Log(_message);
        }
    }
}
