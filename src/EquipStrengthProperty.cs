/*
 * Plain data holder pairing a UInt64 EquipID with a UInt32 StrengthLevel.
 */
using System;

public class EquipStrengthProperty
{
    public UInt64 EquipID;
    public UInt32 StrengthLevel;
}
