using System;

public class SkillLevelUpProperty
{
    public Int32 DestLevel;
    public UInt32 SlotID;
}
