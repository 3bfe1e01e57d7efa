using System;
using System.Collections.Generic;

public class DayConsumeRewardDataProperty
{
    public Int32 ActionHeader;
    public List<UInt32> DayChargeRewardList = new List<UInt32>();
}
