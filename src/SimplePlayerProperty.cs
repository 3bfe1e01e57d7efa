using System;
using System.Collections.Generic;

public class SimplePlayerProperty
{
    public ArenaDefencePropertyList ArenaDefenseList = new ArenaDefencePropertyList();
    public UInt32 FightPower;
    public UInt32 HeroID;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
}
