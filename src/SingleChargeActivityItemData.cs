using System;

public class SingleChargeActivityItemData : ActivityItemDataBase
{
    public Int32 OnRewardStateChange;
    public SingleChargeRewardProperty extraData;
    public Int32 rewardProperty;
}
