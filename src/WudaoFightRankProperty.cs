using System;

public class WudaoFightRankProperty
{
    public UInt32 FightWinCount;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
}
