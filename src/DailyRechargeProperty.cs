/*
 * Plain data record for a daily recharge entry; both reward lists start empty, so a fresh one
 * appends them as count 0.
 */
using System;
using System.Collections.Generic;

public class DailyRechargeProperty
{
    public Int32 FinalRewardCount;
    public List<RewardItems> FinalRewardItemsList = new List<RewardItems>();
    public UInt32 ID;
    public Int32 ResignMoney;
    public List<RewardItems> ResignRewardItemsList = new List<RewardItems>();
    public Int64 StartEnd;
    public Int64 StartTime;
}
