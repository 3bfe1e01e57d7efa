using System;

public class ReceiveDataDropItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 DropTypeID;
    public ViReceiveDataUInt32 HotAccumulateCount;
    public ViReceiveDataUInt32 LeftCount;
    public ViReceiveDataUInt32 LeftFreeCount;
    public ViReceiveDataInt64 NextRecoverTime;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator DropItemProperty(ReceiveDataDropItemProperty node)
    {
        DropItemProperty value = new DropItemProperty();
        value.DropTypeID = (UInt32)node.DropTypeID.Value;
        value.HotAccumulateCount = (UInt32)node.HotAccumulateCount.Value;
        return value;
    }
}
