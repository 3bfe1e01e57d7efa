/*
 * Plain data holder of nine public fields: two UInt64 ids, two UInt32 values and five Int32
 * values.
 */
using System;

public class EquipProperty
{
    public UInt64 EquipHero;
    public UInt64 EquipID;
    public Int32 FightPower;
    public UInt32 GoldCost;
    public Int32 StarLevel;
    public Int32 StrengthLevel;
    public UInt32 TemplateID;
    public Int32 UpgradeExp;
    public Int32 UpgradeLevel;
}
