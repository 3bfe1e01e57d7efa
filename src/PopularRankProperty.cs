/*
 * Holds five public fields about one player, which PopularRankPropertySerializer writes and reads
 * in declaration order.
 */
using System;

public class PopularRankProperty
{
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int32 PlayerPolular;
    public UInt32 ServantID;
}
