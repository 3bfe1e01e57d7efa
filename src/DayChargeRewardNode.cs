using System;
using System.Collections.Generic;

public class DayChargeRewardNode
{
    public Int32 MinValue;
    public List<RewardItems> RewardItemList = new List<RewardItems>();
}
