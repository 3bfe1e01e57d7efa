/*
 * Plain seven-field record; FactionSpacePropertySerializer writes its fields in declaration order,
 * EnterPlayerName before EnterPlayerID.
 */
using System;

public class FactionSpaceProperty
{
    public string EnterPlayerName;
    public UInt64 EnterPlayerID;
    public Int64 EndFightTime;
    public string LastHitName;
    public Int32 NowComplete;
    public UInt32 SpaceID;
    public Int32 TotalValue;
}
