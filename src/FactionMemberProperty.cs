using System;

public class FactionMemberProperty
{
    public UInt32 FactionID;
    public UInt32 FactionPositon;
    public Int64 LastActicvityTime;
    public UInt32 LastContribution;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public UInt32 TotalContribution;
    public UInt32 VipLevel;
}
