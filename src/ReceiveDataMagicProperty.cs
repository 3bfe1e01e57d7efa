/*
 * Holds a received magic record's id, star and upgrade level and converts it into a plain
 * MagicProperty; the servant conversion reuses this through an explicit cast.
 */
using System;

public class ReceiveDataMagicProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 MagicID;
    public ViReceiveDataInt32 MagicStar;
    public ViReceiveDataInt32 MagicUpgrade;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator MagicProperty(ReceiveDataMagicProperty node)
    {
        MagicProperty value = new MagicProperty();
        value.MagicID = node.MagicID.Value;
        value.MagicStar = node.MagicStar.Value;
        value.MagicUpgrade = node.MagicUpgrade.Value;
        return value;
    }
}
