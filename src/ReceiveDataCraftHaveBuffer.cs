public class ReceiveDataCraftHaveBuffer : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BufferType;
    public ViReceiveDataUInt32 BufferValue;
    public ViReceiveDataUInt32 ShowBufferID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator CraftHaveBuffer(ReceiveDataCraftHaveBuffer node)
    {
        CraftHaveBuffer value = new CraftHaveBuffer();
        value.BufferType = (uint)node.BufferType.Value;
        value.BufferValue = (uint)node.BufferValue.Value;
        value.ShowBufferID = (uint)node.ShowBufferID.Value;
        return value;
    }
}
