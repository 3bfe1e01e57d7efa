using System;

public class ArenaDefencePropertyList
{
    public UInt32 Element0;
    public UInt32 Element1;
    public UInt32 Element2;
}
