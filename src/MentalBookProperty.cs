using System;

public class MentalBookProperty
{
    public UInt64 EquipHero;
    public UInt32 FightPower;
    public UInt64 MentalID;
    public UInt32 StrengthLevel;
    public UInt32 TemplateID;
}
