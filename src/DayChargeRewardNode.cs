/*
 * Plain data record of a minimum value and the reward items tied to it.
 */
using System;
using System.Collections.Generic;

public class DayChargeRewardNode
{
    public UInt32 MinValue;
    public List<RewardItems> RewardItemList = new List<RewardItems>();
}
