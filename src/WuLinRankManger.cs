/*
 * Lazily created singleton that tracks the event cycle: a valid period, then an interval, measured
 * from a start time. UpdateWulinMasterInfo derives the start from the server's last start time, or
 * for the first event from the server start date plus a configured day count, and then computes
 * the end of the valid period and of the whole cycle. IsInValidDaysTime compares server time with
 * these bounds and sets the countdown fields. Call UpdateWulinMasterInfo first; before that the
 * bounds hold the time of construction.
 */
using System;


/// <summary>
/// 武林大会管理数据类  单例的 跟 服务器的开启结束时间保持一致～
/// </summary>
public class WuLinRankManger
{
    private static WuLinRankManger mInstance = null;

    public static WuLinRankManger Instance
    {
        get
        {
            if (mInstance == null)
            {

                mInstance = new WuLinRankManger();
            }

            return mInstance;
        }
    }

    //有效天数和间隔天数
    private int WulinDetailValidDays;
    private int WulinDetailIntervalDay;
    //武林大会时间管理数据
    public int StartWulinMasterTime;
    /// <summary>
    /// Seconds left in the valid period; 0 outside it.
    /// </summary>
    public int EndWulinMasterTime;
    public DateTime StartTime = DateTime.Now;
    //辅助数据
    private DateTime WulinDetailValidDayEndTime = DateTime.Now;
    private DateTime WulinTotalIntervalDayEndTime = DateTime.Now;
    /// <summary>
    /// Stays -1 until the first update; 0 means the server has not run an event yet.
    /// </summary>
    public long LastStartTime = -1;

    /// <summary>
    /// 更新武林大会管理数据
    /// </summary>
    /// <param name="lastStartWuLinRankTime"></param>
    public void UpdateWulinMasterInfo(long lastStartWuLinRankTime)
    {
        LastStartTime = lastStartWuLinRankTime;
        if (LastStartTime == 0)//服务器开始第一次武林大会时间
        {
            //用静态表读取
            int ServerStartWuLinRankInterval = ConstValue.WulinMasterStartDayInterval.Value;
            // Truncated to midnight of the server start date, so a server started at 10:30 with a
            // 3-day interval gets its first start at midnight three days later.
            DateTime tempTime = new DateTime(AllWndInstance.Instance.MainWndInstance.StartServerTime.Year, AllWndInstance.Instance.MainWndInstance.StartServerTime.Month, AllWndInstance.Instance.MainWndInstance.StartServerTime.Day);
            tempTime = tempTime.AddMilliseconds(1000L * 60 * 60 * 24 * ServerStartWuLinRankInterval);
            StartTime = tempTime;
        }
        else
            StartTime = ViTimerInstance.Date(LastStartTime);

        WulinDetailValidDays = ConstValue.WulinDetailValidDays.Value;
        WulinDetailIntervalDay = ConstValue.WulinDetailIntervalDay.Value;
        // With 7 valid days and 3 interval days, the valid period ends at start plus 7 days and
        // the cycle ends at start plus 10 days.
        WulinDetailValidDayEndTime = StartTime.AddMilliseconds(1000L * 60 * 60 * 24 * WulinDetailValidDays);
        WulinTotalIntervalDayEndTime = StartTime.AddMilliseconds(1000L * 60 * 60 * 24 * (WulinDetailValidDays + WulinDetailIntervalDay));

    }

    /// <summary>
    /// 判断是否在武林大会时间内
    /// </summary>
    /// <returns></returns>
    public bool IsInValidDaysTime()
    {
        bool inEventTime = false;
        DateTime currentTime = ViTimerInstance.ServerDateTime();
        // Before the start: not running, with a countdown to the start.
        if ((currentTime - StartTime).TotalSeconds < 0)
        {
            StartWulinMasterTime = (int)(StartTime - currentTime).TotalSeconds;
            EndWulinMasterTime = 0;
            inEventTime = false;
        }
        else
        {
            if ((currentTime - StartTime).TotalSeconds >= 0)
            {
                // Inside the valid period: running, with a countdown to its end.
                if ((WulinDetailValidDayEndTime - currentTime).TotalSeconds > 0)
                {
                    inEventTime = true;
                    StartWulinMasterTime = 0;
                    EndWulinMasterTime = (int)(WulinDetailValidDayEndTime - currentTime).TotalSeconds;
                }

            }

            // In the interval after the valid period: not running, with a countdown to the end of
            // the cycle.
            if ((WulinDetailValidDayEndTime - currentTime).TotalSeconds <= 0)
            {
                if ((WulinTotalIntervalDayEndTime - currentTime).TotalSeconds >= 0)
                {
                    StartWulinMasterTime = (int)(WulinTotalIntervalDayEndTime - currentTime).TotalSeconds;
                    EndWulinMasterTime = 0;
                    inEventTime = false;

                }
            }
        }


        // Past the cycle end the result is true, and both countdowns keep whatever values they had
        // before.
        if ((currentTime - WulinTotalIntervalDayEndTime).TotalSeconds >= 0)
        {
            inEventTime = true;
        }
        // For the first event the result is always true with no end countdown, even while
        // StartWulinMasterTime still counts down to the start.
        if (LastStartTime == 0)
        {
            inEventTime = true;
            EndWulinMasterTime = 0;
        }

        return inEventTime;
    }

    /// <summary>
    /// 判断是不是第一次开服
    /// </summary>
    /// <returns></returns>
    public bool IsFirstValidDaysTime()
    {
        bool isFirst = false;
        // LastStartTime of -1, before any update, gives false.
        if (LastStartTime == 0)
        {
            isFirst = true;
        }
        return isFirst;
    }

}
