using System;

public class ArtifactProperty
{
    public UInt32 MagicExp;
    public UInt32 ID;
    public UInt32 Level;
    public Int32 Magic;
    public UInt32 Star;
}
