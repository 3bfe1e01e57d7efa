using System;
using System.Collections.Generic;

public class DailyRechargeProperty
{
    public UInt32 FinalRewardCount;
    public List<RewardItems> FinalRewardItemsList = new List<RewardItems>();
    public UInt32 ID;
    public UInt32 ResignMoney;
    public List<RewardItems> ResignRewardItemsList = new List<RewardItems>();
    public UInt32 StartEnd;
    public Int64 StartTime;
}
