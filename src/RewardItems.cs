using System;

public class RewardItems
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public UInt32 ItemType;
}
