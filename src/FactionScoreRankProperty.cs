using System;

public class FactionScoreRankProperty
{
    public UInt32 FactionLevel;
    public string FactionName;
    public UInt32 ShowHeroID;
    public UInt32 SpaceScore;
}
