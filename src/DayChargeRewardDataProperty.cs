/*
 * Plain data record for a day charge reward set; StartTime and EndTime are strings here.
 */
using System;
using System.Collections.Generic;

public class DayChargeRewardDataProperty
{
    public Int32 CalcType;
    public List<DayChargeRewardNode> DayChargeRewardList = new List<DayChargeRewardNode>();
    public string EndTime;
    public UInt32 ID;
    public string StartTime;
}
