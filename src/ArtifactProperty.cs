/*
 * A plain record of one artifact's experience, id, level, magic and star values.
 */
using System;

public class ArtifactProperty
{
    public UInt32 MagicExp;
    public UInt32 ID;
    public Int32 Level;
    public UInt16 Magic;
    public Int32 Star;
}
