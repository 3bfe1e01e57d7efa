/*
 * Holds a charge ID, its RewardTimes and a reward item list that starts empty.
 */
using System;
using System.Collections.Generic;

public class SingleChargeRewardProperty
{
    public UInt32 ChargeID;
    public List<RewardItems> RewardList = new List<RewardItems>();
    public UInt32 RewardTimes;
}
