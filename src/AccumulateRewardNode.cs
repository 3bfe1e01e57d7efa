/*
 * Pairs an Int32 MinValue with a list of reward items that starts empty.
 */
using System;
using System.Collections.Generic;

public class AccumulateRewardNode
{
    public Int32 MinValue;
    public List<RewardItems> RewardItemList = new List<RewardItems>();
}
