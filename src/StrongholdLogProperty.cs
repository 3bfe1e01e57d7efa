using System;

public class StrongholdLogProperty
{
    public UInt32 FightWin;
    public UInt64 PlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public Int64 RecordTime;
    public UInt32 ShowHeroID;
    public UInt32 StrongholdID;
    public UInt64 TargetPlayerID;
    public UInt32 WinReward;
}
