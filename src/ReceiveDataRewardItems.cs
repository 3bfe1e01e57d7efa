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
        value.ItemCount = (UInt32)node.ItemCount.Value;
        value.ItemID = (UInt32)node.ItemID.Value;
        value.ItemType = (Int32)node.ItemType.Value;
        return value;
    }
}
