using System;
using System.Collections.Generic;

public class ActivityBattleResult
{
    public Int32 ComplateCount;
    public Int32 AddTeamExp;
    public List<UInt32> BattleDropItemList = new List<UInt32>();
    public Int32 FightResult;
}
