/*
 * Activity battle result: completion count, added team experience, FightResult and a drop list
 * that starts empty.
 */
using System;
using System.Collections.Generic;

public class ActivityBattleResult
{
    public Int32 ComplateCount;
    public Int32 AddTeamExp;
    public List<BattleDropProperty> BattleDropItemList = new List<BattleDropProperty>();
    public Int32 FightResult;
}
