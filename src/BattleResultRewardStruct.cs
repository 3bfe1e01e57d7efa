using System;
using System.Collections.Generic;

public class BattleResultRewardStruct
{
    public List<BattleDropProperty> BattleDropPropertyList = new List<BattleDropProperty>();
    public UInt32 Exp;
    public UInt32 Honour;
    public UInt32 Jinbi;
    public UInt32 Yuanbao;
}
