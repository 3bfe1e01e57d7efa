using System;
using System.Collections.Generic;

public class BattleResultRewardStruct
{
    public UInt32 ZhenQi;
    public UInt32 XianYu;
    public UInt32 TowerStar;
    public UInt32 TowerShopScore;
    public UInt32 ShowHeroDropId;
    public UInt32 ServantExp;
    public List<BattleDropProperty> BattleDropPropertyList = new List<BattleDropProperty>();
    public UInt32 Exp;
    public UInt32 Honour;
    public UInt32 Jinbi;
    public UInt32 Yuanbao;
}
