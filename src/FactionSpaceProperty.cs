using System;

public class FactionSpaceProperty
{
    public string LastHitName;
    public Int32 NowComplete;
    public UInt32 SpaceID;
    public UInt32 TotalValue;
}
