/*
 * Plain data record pairing an action header with a list of day charge reward nodes.
 */
using System;
using System.Collections.Generic;

public class DayConsumeRewardDataProperty
{
    public ActionHeaderProperty ActionHeader = new ActionHeaderProperty();
    public List<DayChargeRewardNode> DayChargeRewardList = new List<DayChargeRewardNode>();
}
