/*
 * Record of an activity rank type with start and end times as Int64.
 */
using System;

public class ActicityRankProperty
{
    public Int32 ActivityRankType;
    public Int64 EndTime;
    public Int64 StartTime;
}
