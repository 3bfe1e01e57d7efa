using System;
using System.Collections.Generic;

public class ConsumeRewardData
{
    public Int32 actionType;
    public Int32 chargeKey;
    public Int32 needNumber;
    public List<UInt32> rewardItemList = new List<UInt32>();
    public Int32 tabKey;
}
