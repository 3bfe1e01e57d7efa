/*
 * Plain data record of one arena battle entry; its fields carry no logic.
 */
using System;

public class PlayerArenaBattleProperty
{
    public Int32 DeltaRank;
    public Int32 FightResult;
    public Int32 Level;
    public string Name;
    public UInt32 TargetTemplateID;
    public Int64 Time;
}
