/*
 * Holds received drop state for one drop type, including remaining and free counts and the next
 * recovery time, and converts it into a plain DropItemProperty.
 */
using System;

public class ReceiveDataDropItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 DropTypeID;
    public ViReceiveDataInt32 HotAccumulateCount;
    public ViReceiveDataInt32 LeftCount;
    public ViReceiveDataInt32 LeftFreeCount;
    public ViReceiveDataUInt64 NextRecoverTime;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator DropItemProperty(ReceiveDataDropItemProperty node)
    {
        DropItemProperty value = new DropItemProperty();
        value.DropTypeID = node.DropTypeID.Value;
        // Only DropTypeID and HotAccumulateCount reach the copy; the counts and recovery time stay
        // on the node.
        value.HotAccumulateCount = node.HotAccumulateCount.Value;
        return value;
    }
}
