using UnityEngine;

/// <summary>
/// 关卡计时：关卡限时的倒计时，可暂停和继续；判断通关用时是否超过要求
/// </summary>
public class LevelTimeModule
{
    /// <summary>
    /// 计时是否在走
    /// </summary>
    public static bool TimeRun = false;
    /// <summary>
    /// 计时是否被停止（暂停）
    /// </summary>
    public static bool StopTime = false;

    private static float mLevelTime = 0f;
    private static float mUsedTime = 0f;
    private static float mLastSampleTime = 0f;

    /// <summary>
    /// Starts a new countdown of _seconds.
    /// </summary>
    public static void SetLevelTime(float _seconds)
    {
        mLevelTime = _seconds;
        mUsedTime = 0f;
        mLastSampleTime = Time.time;
        TimeRun = true;
        StopTime = false;
    }

    /// <summary>
    /// Lets the countdown run again after a stop.
    /// </summary>
    public static void StartLevelTime()
    {
        Sample();
        mLastSampleTime = Time.time;
        TimeRun = true;
        StopTime = false;
    }

    public static void StopLevelTime()
    {
        Sample();
        TimeRun = false;
        StopTime = true;
    }

    private static void Sample()
    {
        if (TimeRun && !StopTime)
        {
            mUsedTime += Time.time - mLastSampleTime;
        }
        mLastSampleTime = Time.time;
    }

    /// <summary>
    /// Seconds left of the level time, never below zero.
    /// </summary>
    public static float GetCurrentLastTime()
    {
        Sample();
        return Mathf.Max(0f, mLevelTime - mUsedTime);
    }

    /// <summary>
    /// True when the time used in a level of _fightTimeLimit seconds exceeds _passTime seconds.
    /// </summary>
    public static bool GetTimeOut(int _passTime, int _fightTimeLimit)
    {
        float _used = _fightTimeLimit - GetCurrentLastTime();
        return _used > _passTime;
    }
}
