using System;
using System.Collections.Generic;

public class RewardDataBase
{
    public UInt32 ID;
    public Int32 OnChargeStateUpdate;
    public Int32 OnConsumeStateUpdate;
    public Int32 OnRewardStateUpdate;
    public Int32 actionType;
    public Int32 chargeKey;
    public Int32 currentNumber;
    public Int32 isGain;
    public Int32 listRewardItem;
    public Int32 needNumber;
    public BattleResultRewardStruct rewardItem;
    public List<UInt32> rewardItemList = new List<UInt32>();
    public Int32 tabKey;
    public Int32 title;
}
