using System;
using System.Collections.Generic;

public class ConsumeRewardData
{
    public UInt32 actionType;
    public UInt32 chargeKey;
    public UInt32 needNumber;
    public List<UInt32> rewardItemList = new List<UInt32>();
    public UInt32 tabKey;
}
