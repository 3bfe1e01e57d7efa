/*
 * Monthly sign-in records: an item entry with a DoubleVipLevel, and a reward key paired with a
 * SignCount.
 */
using System;

public  class MonthSignStruct:ViSealedData
{
    public ViEnum32<GameItemType> ItemType;
    public Int32 ItemID;
    public Int32 ItemCount;
    public Int32 DoubleVipLevel;

};
public class MonthSignRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardItems = new ViForeignKey32<RewardStruct>();
    public Int32 SignCount;
};
