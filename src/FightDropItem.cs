using System;

public class FightDropItem
{
    public UInt32 ItemCount;
    public UInt32 BeOwner;
    public UInt32 ItemID;
    public UInt32 ItemType;
}
