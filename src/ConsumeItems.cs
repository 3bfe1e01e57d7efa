using System;

public class ConsumeItems
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public Int32 ItemType;
}
