/*
 * Data record of a player's ID, level, name and ServantID.
 */
using System;

public class LevelRankProperty
{
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
}
