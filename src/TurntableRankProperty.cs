/*
 * Turntable ranking row; TurntableRankPropertySerializer writes PlayerID, PlayerName and Score in
 * this order.
 */
using System;

public class TurntableRankProperty
{
    public UInt64 PlayerID;
    public string PlayerName;
    public Int32 Score;
}
