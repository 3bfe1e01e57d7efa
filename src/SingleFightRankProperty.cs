/*
 * Plain data record of one player's ID, name, level, hero fight power and top hero, serialized
 * field by field.
 */
using System;

public class SingleFightRankProperty
{
    public Int32 HeroFightPower;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 TopFightHeroID;
    public Int32 TopHeroStar;
}
