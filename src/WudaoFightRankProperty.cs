/*
 * Holds five public fields; WudaoFightRankPropertySerializer fixes their order on the wire.
 */
using System;

public class WudaoFightRankProperty
{
    public Int32 FightWinCount;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
}
