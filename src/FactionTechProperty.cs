using System;

public class FactionTechProperty
{
    public Int32 TechExp;
    public UInt32 TechLevel;
}
