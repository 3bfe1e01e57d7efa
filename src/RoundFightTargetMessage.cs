/*
 * Carries a round-fight target's level, name, rank, score, servant ID and weekly win and fail
 * counts.
 */
using System;

public class RoundFightTargetMessage
{
    public Int32 PlayerLevel;
    public string PlayerName;
    public Int32 RoundFightRank;
    public Int32 RoundFightScore;
    public UInt32 ServantID;
    public Int32 WeekFailCount;
    public Int32 WeekWinCount;
}
