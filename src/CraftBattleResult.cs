using System;
using System.Collections.Generic;

public class CraftBattleResult
{
    public UInt32 ShowConditionID;
    public UInt32 ServantRewardStar;
    public UInt32 RewardScore;
    public UInt32 DefaultRewardStar;
    public UInt32 ConditonRewardStar;
    public UInt32 FightResult;
    public List<UInt32> TreasureItemsList = new List<UInt32>();
}
