/*
 * Holds a received item's id, stack count and template, and converts it into a plain ItemProperty
 * by copying the three values without casts.
 */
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
        value.ID = node.ID.Value;
        value.StackCount = node.StackCount.Value;
        value.TemplateID = node.TemplateID.Value;
        return value;
    }
}
