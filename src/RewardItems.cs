/*
 * A value-type record of one reward: item count, item ID and item type.
 */
using System;

public struct RewardItems
{
    public UInt32 ItemCount;
    public UInt32 ItemID;
    public Int32 ItemType;
}
