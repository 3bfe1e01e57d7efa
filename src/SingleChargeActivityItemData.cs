using System;

public class SingleChargeActivityItemData
{
    public Int32 OnRewardStateChange;
    public Int32 extraData;
    public Int32 rewardProperty;
    public Int32 tabKey;
}
