using System;

public class FactionSpaceRankProperty
{
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 RankScore;
    public UInt32 ShowHeroID;
}
