using System;
using System.Collections.Generic;

public class RewardDataBase
{
    public UInt32 ID;
    public UInt32 OnChargeStateUpdate;
    public UInt32 OnConsumeStateUpdate;
    public UInt32 OnRewardStateUpdate;
    public UInt32 actionType;
    public UInt32 chargeKey;
    public UInt32 currentNumber;
    public UInt32 isGain;
    public UInt32 listRewardItem;
    public UInt32 needNumber;
    public UInt32 rewardItem;
    public List<UInt32> rewardItemList = new List<UInt32>();
    public UInt32 tabKey;
    public UInt32 title;
}
