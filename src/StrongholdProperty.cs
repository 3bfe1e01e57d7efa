using System;

/// <summary>
/// A stronghold as the server reports it: who holds it, its durability and defence.
/// </summary>
public struct StrongholdProperty
{
    public DefenseServantList DefenceList;
    public UInt32 DurableLeft;
    public UInt32 FightTeamPower;
    public UInt32 ID;
    public Int64 OccupyEndTime;
    public UInt64 OccupyPlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
}
