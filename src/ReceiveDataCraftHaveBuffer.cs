/// <summary>
/// Holds a received craft buffer's type, value and display id, and converts it into a plain
/// CraftHaveBuffer by copying all three UInt32 values unchanged.
/// </summary>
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
        value.BufferType = node.BufferType.Value;
        value.BufferValue = node.BufferValue.Value;
        value.ShowBufferID = node.ShowBufferID.Value;
        return value;
    }
}
