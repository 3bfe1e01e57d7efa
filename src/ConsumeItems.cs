using System;

public class ConsumeItems
{
    public Int32 ItemCount;
    public UInt32 ItemID;
    public Int32 ItemType;
}
