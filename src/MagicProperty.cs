/*
 * Data record of MagicID, MagicStar and MagicUpgrade.
 */
using System;

public class MagicProperty
{
    public UInt32 MagicID;
    public Int32 MagicStar;
    public Int32 MagicUpgrade;
}
