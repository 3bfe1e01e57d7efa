using System;

public class OfflineStrongHoldProperty
{
    public UInt32 ID;
    public UInt32 NormalRewardCount;
    public UInt32 PrivateRewardCount;
    public UInt32 RewardItemID;
}
