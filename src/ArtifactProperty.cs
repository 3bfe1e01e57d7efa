using System;

public class ArtifactProperty
{
    public Int32 MagicExp;
    public UInt32 ID;
    public Int32 Level;
    public Int32 Magic;
    public Int32 Star;
}
