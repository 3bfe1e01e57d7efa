/*
 * A round-fight ranking row: player ID, level, name, score and servant ID.
 */
using System;

public class RoundFightRankProperty
{
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int32 PlayerRoundScore;
    public UInt32 ServantID;
}
