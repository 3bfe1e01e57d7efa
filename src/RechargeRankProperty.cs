using System;

public class RechargeRankProperty
{
    public UInt32 FightPower;
    public UInt32 LastVipLevel;
    public UInt32 NowVipLevel;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ServantID;
}
