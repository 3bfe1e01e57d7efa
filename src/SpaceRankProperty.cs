/*
 * Ranking row whose fields SpaceRankPropertySerializer writes in declaration order.
 */
using System;

public class SpaceRankProperty
{
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int64 ReachTime;
    public UInt32 ServantID;
}
