/*
 * Holds a received equipment record and converts it into a plain EquipProperty, copying most
 * fields unchanged and switching FightPower and GoldCost between UInt32 and Int32.
 */
using System;

public class ReceiveDataEquipProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 EquipHero;
    public ViReceiveDataUInt32 EquipID;
    public ViReceiveDataUInt32 FightPower;
    public ViReceiveDataInt32 GoldCost;
    public ViReceiveDataInt32 StarLevel;
    public ViReceiveDataInt32 StrengthLevel;
    public ViReceiveDataUInt32 TemplateID;
    public ViReceiveDataInt32 UpgradeExp;
    public ViReceiveDataInt32 UpgradeLevel;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator EquipProperty(ReceiveDataEquipProperty node)
    {
        EquipProperty value = new EquipProperty();
        value.EquipHero = node.EquipHero.Value;
        value.EquipID = node.EquipID.Value;
        // Values above 2147483647 turn negative in an unchecked cast, e.g. 3000000000 becomes
        // -1294967296.
        value.FightPower = (Int32)node.FightPower.Value;
        // Negative costs wrap the other way: -1 becomes 4294967295.
        value.GoldCost = (UInt32)node.GoldCost.Value;
        value.StarLevel = node.StarLevel.Value;
        value.StrengthLevel = node.StrengthLevel.Value;
        value.TemplateID = node.TemplateID.Value;
        value.UpgradeExp = node.UpgradeExp.Value;
        value.UpgradeLevel = node.UpgradeLevel.Value;
        return value;
    }
}
