using System;

/// <summary>
/// One entry of the stronghold battle log, kept in step by the server.
/// </summary>
public class StrongholdLogProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt8 AlreadyRead;
    public ViReceiveDataUInt8 FightWin;
    public ViReceiveDataUInt64 PlayerID;
    public ViReceiveDataUInt32 PlayerLevel;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataUInt64 RecordTime;
    public ViReceiveDataUInt32 ShowHeroID;
    public ViReceiveDataUInt32 StrongholdID;
    public ViReceiveDataUInt64 TargetPlayerID;
    public ReceiveDataRewardItems WinReward;
}
