using System;
using System.Collections.Generic;

public class DayChargeRewardDataProperty
{
    public Int32 CalcType;
    public List<UInt32> DayChargeRewardList = new List<UInt32>();
    public string EndTime;
    public UInt32 ID;
    public string StartTime;
}
