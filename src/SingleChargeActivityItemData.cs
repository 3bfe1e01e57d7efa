using System;

public class SingleChargeActivityItemData
{
    public UInt32 OnRewardStateChange;
    public UInt32 extraData;
    public UInt32 rewardProperty;
    public UInt32 tabKey;
}
