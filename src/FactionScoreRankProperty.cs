/*
 * Plain four-field record that FactionScoreRankPropertySerializer writes in declaration order.
 */
using System;

public class FactionScoreRankProperty
{
    public Int32 FactionLevel;
    public string FactionName;
    public UInt32 ShowHeroID;
    public Int32 SpaceScore;
}
