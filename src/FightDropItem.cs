/*
 * Plain data for one fight drop: ItemCount, BeOwner, ItemID and ItemType.
 */
using System;

public class FightDropItem
{
    public UInt32 ItemCount;
    public Int32 BeOwner;
    public UInt32 ItemID;
    public Int32 ItemType;
}
