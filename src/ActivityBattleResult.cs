using System;
using System.Collections.Generic;

public class ActivityBattleResult
{
    public UInt32 ComplateCount;
    public UInt32 AddTeamExp;
    public List<UInt32> BattleDropItemList = new List<UInt32>();
    public UInt32 FightResult;
}
