using System;

public class EquipStrengthProperty
{
    public UInt64 EquipID;
    public Int32 StrengthLevel;
}
