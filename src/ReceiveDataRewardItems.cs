/*
 * Holds a received reward item's count, id and type and converts it into a plain RewardItems
 * value, copying all three fields without casts.
 */
using System;

public class ReceiveDataRewardItems : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ItemCount;
    public ViReceiveDataUInt32 ItemID;
    public ViReceiveDataInt32 ItemType;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator RewardItems(ReceiveDataRewardItems node)
    {
        RewardItems value = new RewardItems();
        value.ItemCount = node.ItemCount.Value;
        value.ItemID = node.ItemID.Value;
        value.ItemType = node.ItemType.Value;
        return value;
    }
}
