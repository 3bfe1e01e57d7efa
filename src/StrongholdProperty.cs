using System;
using System.Collections.Generic;

public class StrongholdProperty
{
    public List<UInt32> DefenceList = new List<UInt32>();
    public UInt32 DurableLeft;
    public UInt32 FightTeamPower;
    public UInt32 HasValue;
    public UInt32 ID;
    public Int64 OccupyEndTime;
    public UInt64 OccupyPlayerID;
    public UInt32 PlayerLevel;
    public string PlayerName;
    public UInt32 ShowHeroID;
    public UInt32 Value;
}
