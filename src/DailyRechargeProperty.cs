using System;
using System.Collections.Generic;

public class DailyRechargeProperty
{
    public UInt32 FinalRewardCount;
    public List<UInt32> FinalRewardItemsList = new List<UInt32>();
    public UInt32 ID;
    public UInt32 ResignMoney;
    public List<UInt32> ResignRewardItemsList = new List<UInt32>();
    public UInt32 StartEnd;
    public Int64 StartTime;
}
