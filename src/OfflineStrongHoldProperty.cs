/*
 * Plain data record of four public fields, written and read by
 * OfflineStrongHoldPropertySerializer.
 */
using System;

public class OfflineStrongHoldProperty
{
    public UInt32 ID;
    public Int32 NormalRewardCount;
    public Int32 PrivateRewardCount;
    public UInt32 RewardItemID;
}
