using System;

public class PlayerArenaBattleProperty
{
    public UInt32 DeltaRank;
    public UInt32 FightResult;
    public UInt32 Level;
    public string Name;
    public UInt32 TargetTemplateID;
    public Int64 Time;
}
