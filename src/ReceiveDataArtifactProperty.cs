/*
 * Holds an artifact's received fields and converts them into a plain ArtifactProperty, casting
 * MagicExp to UInt32 and Magic to UInt16.
 */
using System;

public class ReceiveDataArtifactProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 MagicExp;
    public ViReceiveDataUInt32 ID;
    public ViReceiveDataInt32 Level;
    public ViReceiveDataInt32 Magic;
    public ViReceiveDataInt32 Star;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ArtifactProperty(ReceiveDataArtifactProperty node)
    {
        ArtifactProperty value = new ArtifactProperty();
        value.MagicExp = (UInt32)node.MagicExp.Value;
        value.ID = node.ID.Value;
        value.Level = node.Level.Value;
        // The UInt16 cast keeps only the low 16 bits, so a received Magic of 70000 becomes 4464.
        value.Magic = (UInt16)node.Magic.Value;
        value.Star = node.Star.Value;
        return value;
    }
}
