/*
 * Data record of EquipHero, FightPower, MentalID, StrengthLevel and TemplateID.
 */
using System;

public class MentalBookProperty
{
    public UInt64 EquipHero;
    public Int32 FightPower;
    public UInt64 MentalID;
    public Int32 StrengthLevel;
    public UInt32 TemplateID;
}
