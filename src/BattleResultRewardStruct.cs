/*
 * Rewards from a battle. BattleDropPropertyList starts as an empty list, so a new instance never
 * holds null there, and every numeric total starts at zero.
 */
using System;
using System.Collections.Generic;

public class BattleResultRewardStruct
{
    public Int32 ZhenQi;
    public Int32 XianYu;
    public Int32 TowerStar;
    public Int32 TowerShopScore;
    public UInt32 ShowHeroDropId;
    public Int32 ServantExp;
    public List<BattleDropProperty> BattleDropPropertyList = new List<BattleDropProperty>();
    public Int32 Exp;
    public Int32 Honour;
    public Int32 Jinbi;
    public Int32 Yuanbao;
}
