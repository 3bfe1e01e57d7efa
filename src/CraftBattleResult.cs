using System;
using System.Collections.Generic;

public class CraftBattleResult
{
    public UInt32 FightResult;
    public List<UInt32> TreasureItemsList = new List<UInt32>();
}
