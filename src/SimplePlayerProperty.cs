/*
 * A short player summary: ID, name, level, fight power, hero ID and an arena defence list that
 * starts as an empty object.
 */
using System;
using System.Collections.Generic;

public class SimplePlayerProperty
{
    public ArenaDefencePropertyList ArenaDefenseList = new ArenaDefencePropertyList();
    public Int32 FightPower;
    public UInt32 HeroID;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
}
