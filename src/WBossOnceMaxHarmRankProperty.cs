/*
 * Holds six public fields of one row; its serializer writes them in a fixed order.
 */
using System;

public class WBossOnceMaxHarmRankProperty
{
    public Int32 OnceMaxHarm;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
    public Int32 TotalFightPower;
}
