using System;

public class SingleFightRankProperty
{
    public UInt32 HeroFightPower;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 TopFightHeroID;
    public UInt32 TopHeroStar;
}
