using System;

public class ReceiveDataUInt32Property : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Value;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static explicit operator UInt32Property(ReceiveDataUInt32Property node)
    {
        UInt32Property value = new UInt32Property();
        value.Value = node.Value.Value;
        return value;
    }
}
