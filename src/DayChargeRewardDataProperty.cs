using System;
using System.Collections.Generic;

public class DayChargeRewardDataProperty
{
    public UInt32 CalcType;
    public List<UInt32> DayChargeRewardList = new List<UInt32>();
    public Int64 EndTime;
    public UInt32 ID;
    public Int64 StartTime;
}
