/*
 * Arena ranking entry for a player, with a three-slot defence list created up front.
 */
using System;
using System.Collections.Generic;

public class ArenaRankProperty
{
    public Int32 ArenaRank;
    public ArenaDefencePropertyList DefenceList = new ArenaDefencePropertyList();
    public Int32 FightPower;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantTemplateID;
    public Int32 SuccessCount;
}
