/*
 * Holds a received servant equipment slot and converts it into a plain ServantEquip; the UInt64
 * EquipID, template, star and strength levels are copied unchanged.
 */
using System;

public class ReceiveDataServantEquip : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TemplateID;
    public ViReceiveDataUInt64 EquipID;
    public ViReceiveDataInt32 StarLevel;
    public ViReceiveDataInt32 StrengthLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ServantEquip(ReceiveDataServantEquip node)
    {
        ServantEquip value = new ServantEquip();
        // Each assignment is independent, so the order they run in does not affect the result.
        value.EquipID = node.EquipID.Value;
        value.TemplateID = node.TemplateID.Value;
        value.StarLevel = node.StarLevel.Value;
        value.StrengthLevel = node.StrengthLevel.Value;
        return value;
    }
}
