/*
 * Holds a received mental book and converts its hero, id, strength and template fields into a
 * plain MentalBookProperty.
 */
using System;

public class ReceiveDataMentalBookProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 GoldCost;
    public ViReceiveDataInt32 EquipHero;
    public ViReceiveDataUInt32 MentalID;
    public ViReceiveDataInt32 StrengthLevel;
    public ViReceiveDataUInt32 TemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator MentalBookProperty(ReceiveDataMentalBookProperty node)
    {
        MentalBookProperty value = new MentalBookProperty();
        // The Int32 to UInt64 cast sign-extends, so -1 becomes 18446744073709551615 in an
        // unchecked context.
        value.EquipHero = (UInt64)node.EquipHero.Value;
        value.MentalID = node.MentalID.Value;
        value.StrengthLevel = node.StrengthLevel.Value;
        value.TemplateID = node.TemplateID.Value;
        return value;
    }
}
