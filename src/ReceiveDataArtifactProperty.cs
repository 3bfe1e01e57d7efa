using System;

public class ReceiveDataArtifactProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 MagicExp;
    public ViReceiveDataUInt32 ID;
    public ViReceiveDataUInt32 Level;
    public ViReceiveDataInt32 Magic;
    public ViReceiveDataUInt32 Star;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ArtifactProperty(ReceiveDataArtifactProperty node)
    {
        ArtifactProperty value = new ArtifactProperty();
        value.MagicExp = (UInt32)node.MagicExp.Value;
        value.ID = (UInt32)node.ID.Value;
        value.Level = (UInt32)node.Level.Value;
        value.Magic = (Int32)node.Magic.Value;
        value.Star = (UInt32)node.Star.Value;
        return value;
    }
}
