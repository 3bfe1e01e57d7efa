using System;
using System.Collections.Generic;

public class SingleChargeRewardProperty
{
    public UInt32 ChargeID;
    public List<UInt32> RewardList = new List<UInt32>();
}
