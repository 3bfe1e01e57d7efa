using System;
using System.Collections.Generic;

public class ArenaRankProperty
{
    public UInt32 ArenaRank;
    public ArenaDefencePropertyList DefenceList = new ArenaDefencePropertyList();
    public UInt32 FightPower;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantTemplateID;
    public UInt32 SuccessCount;
}
