using System;

public class CornucopiaRankProperty
{
    public UInt32 CornucopiaScore;
    public UInt32 FightPower;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public UInt32 VipLevel;
}
