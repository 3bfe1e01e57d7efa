/*
 * Holds six public fields of one record and has no behaviour.
 */
using System;

public class WuDaoEnemyProperty
{
    public UInt32 CurrentScreen;
    public Int32 FightPower;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
}
