/*
 * Plain data record of an item count, an item ID and an item type.
 */
using System;

public class ConsumeItems
{
    public UInt32 ItemCount;
    public UInt64 ItemID;
    public Int32 ItemType;
}
