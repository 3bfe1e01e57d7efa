using System;

public class DoubleRewardProperty
{
    public string DoubleNote;
    public Int64 EndTime;
    public Int64 StartTime;
}
