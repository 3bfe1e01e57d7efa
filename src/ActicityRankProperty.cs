using System;

public class ActicityRankProperty
{
    public UInt32 ActivityRankType;
    public Int64 EndTime;
    public Int64 StartTime;
}
