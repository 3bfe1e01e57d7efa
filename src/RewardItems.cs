using System;

public class RewardItems
{
    public Int32 ItemCount;
    public UInt32 ItemID;
    public Int32 ItemType;
}
