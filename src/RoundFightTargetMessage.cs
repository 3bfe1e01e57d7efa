using System;

public class RoundFightTargetMessage
{
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 RoundFightRank;
    public UInt32 RoundFightScore;
    public UInt32 ServantID;
    public UInt32 WeekFailCount;
    public UInt32 WeekWinCount;
}
