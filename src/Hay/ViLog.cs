/*
 * Hay.ViLog.LogWarning hands the message to the global HayDebug.LogWarning.
 */
namespace Hay
{
    /// <summary>
    /// 网络与实体日志
    /// </summary>
    public class ViLog
    {
        public static void LogWarning(object _message)
        {
            global::HayDebug.LogWarning(_message);
        }
    }
}
