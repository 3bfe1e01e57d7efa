/*
 * Plain data record for a craft battle result; TreasureItemsList starts empty, so it appends as
 * count 0.
 */
using System;
using System.Collections.Generic;

public class CraftBattleResult
{
    public UInt32 ShowConditionID;
    public Int32 ServantRewardStar;
    public Int32 RewardScore;
    public Int32 DefaultRewardStar;
    public Int32 ConditonRewardStar;
    public Int32 FightResult;
    public List<RewardItems> TreasureItemsList = new List<RewardItems>();
}
