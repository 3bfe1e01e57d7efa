/*
 * Plain recharge ranking entry: player identity, level, fight power, servant, and previous and
 * current VIP levels.
 */
using System;

public class RechargeRankProperty
{
    public Int32 FightPower;
    public Int32 LastVipLevel;
    public Int32 NowVipLevel;
    public UInt64 PlayerID;
    public Int32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
}
