/*
 * Holds one servant's battle stats, equipment, fates, mental books, plants, skill levels and
 * progress in the form the serializer carries. Every list field, HeroEquipList and
 * SpellPropertyList start as new empty objects. BaseBattleProperty, BattleProperty and
 * MagicProperty have no initializer.
 */
using System;
using System.Collections.Generic;

public class ServantInPlayerProperty
{
    public BaseBattleProperty BaseBattleProperty;
    public GameUnitBattleProperty BattleProperty;
    public List<UInt32Property> EquipFateList = new List<UInt32Property>();
    public Int32 FightPower;
    public ServantEquipList HeroEquipList = new ServantEquipList();
    public Int32 HeroExp;
    public List<UInt32Property> HeroFateList = new List<UInt32Property>();
    public Int32 HeroLevel;
    public List<ServantMental> HeroMentalBookList = new List<ServantMental>();
    public Int32 HeroRank;
    public Int32 HeroStar;
    public Int64 ID;
    public MagicProperty MagicProperty;
    public List<PlantProperty> PlantPropertyList = new List<PlantProperty>();
    public ServantSpellList SpellPropertyList = new ServantSpellList();
    public UInt32 TemplateID;
    public Int32 Value;
}
