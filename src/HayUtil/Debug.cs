/*
 * LogError and LogException pass to Unity's logger only while the static EnableError switch is
 * true, and it starts true.
 */
using System;

namespace HayUtil
{
    /// <summary>
    /// 可开关的日志：GlobalEnableLog 控制一般日志，EnableError 控制错误日志
    /// </summary>
    public class Debug
    {
        public static bool GlobalEnableLog = false;
        public static bool EnableError = true;

        public static void LogError(object _message)
        {
            if (EnableError)
            {
                UnityEngine.Debug.LogError(_message);
            }
        }

        /// <summary>
        /// The exception object itself goes to Unity, so its type, message and stack trace are
        /// logged together.
        /// </summary>
        public static void LogException(Exception _exception)
        {
            if (EnableError)
            {
                UnityEngine.Debug.LogException(_exception);
            }
        }
    }
}
