using System;

public class EquipProperty
{
    public UInt64 EquipHero;
    public UInt64 EquipID;
    public UInt32 FightPower;
    public UInt32 GoldCost;
    public UInt32 StarLevel;
    public UInt32 StrengthLevel;
    public UInt32 TemplateID;
    public Int32 UpgradeExp;
    public UInt32 UpgradeLevel;
}
