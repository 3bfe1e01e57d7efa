/*
 * Plain five-field record, serialized in declaration order by FactionSpaceRankPropertySerializer.
 */
using System;

public class FactionSpaceRankProperty
{
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public Int32 RankScore;
    public UInt32 ShowHeroID;
}
