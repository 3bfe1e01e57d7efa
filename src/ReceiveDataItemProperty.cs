using System;

public class ReceiveDataItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ID;
    public ViReceiveDataInt32 StackCount;
    public ViReceiveDataUInt32 TemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ItemProperty(ReceiveDataItemProperty node)
    {
        ItemProperty value = new ItemProperty();
        value.ID = (UInt32)node.ID.Value;
        value.StackCount = (Int32)node.StackCount.Value;
        value.TemplateID = (UInt32)node.TemplateID.Value;
        return value;
    }
}
