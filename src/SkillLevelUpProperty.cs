/*
 * Holds DestLevel and SlotID; SkillLevelUpPropertySerializer writes and reads both fields.
 */
using System;

public class SkillLevelUpProperty
{
    public UInt32 DestLevel;
    public Byte SlotID;
}
