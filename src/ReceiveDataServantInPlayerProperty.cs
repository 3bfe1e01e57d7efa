/*
 * Holds a servant's full received state, with nested stat nodes, fate, plant and spell arrays, an
 * equipment list and eight mental book slots, and flattens it into a plain
 * ServantInPlayerProperty. Nested nodes go through their own conversion operators, arrays are
 * walked element by element and appended, and the spell array is written into fixed slots.
 */
using System;

public class ReceiveDataServantInPlayerProperty : ViReceiveDataNode
{
    public ReceiveDataBaseBattleProperty BaseBattleProperty;
    public ReceiveDataGameUnitBattleProperty BattleProperty;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> EquipFateList;
    public ViReceiveDataUInt32 EquipMasterStarID;
    public ViReceiveDataUInt32 EquipMasterStrengthID;
    public ViReceiveDataUInt32 EquipMasterUpgradeID;
    public ViReceiveDataInt32 FightPower;
    public ReceiveDataServantEquipList HeroEquipList;
    public ViReceiveDataInt32 HeroExp;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> HeroFateList;
    public ViReceiveDataInt32 HeroLevel;
    public ReceiveDataMentalBookList HeroMentalBookList;
    public ViReceiveDataInt32 HeroRank;
    public ViReceiveDataInt32 HeroStar;
    public ViReceiveDataUInt32 ID;
    public ReceiveDataMagicProperty MagicProperty;
    public ViReceiveDataUInt32 MentalResonanceID;
    public ViReceiveDataUInt32 MentalStrengthID;
    public ViReceiveDataArray<ReceiveDataPlantProperty, PlantProperty> PlantPropertyList;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> SpellPropertyList;
    public ViReceiveDataUInt32 TemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator ServantInPlayerProperty(ReceiveDataServantInPlayerProperty node)
    {
        ServantInPlayerProperty value = new ServantInPlayerProperty();
        // The explicit cast runs the node's implicit operator, giving an independent
        // BaseBattleProperty copy.
        value.BaseBattleProperty = (BaseBattleProperty)node.BaseBattleProperty;
        value.BattleProperty = (GameUnitBattleProperty)node.BattleProperty;
        // Appends each received fate id in array order, one target entry per received element;
        // HeroFateList below works the same way.
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.EquipFateList.Array)
        {
            value.EquipFateList.Add((UInt32Property)element.Property);
        }
        value.FightPower = node.FightPower.Value;
        value.HeroEquipList = node.HeroEquipList;
        value.HeroExp = node.HeroExp.Value;
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.HeroFateList.Array)
        {
            value.HeroFateList.Add((UInt32Property)element.Property);
        }
        value.HeroLevel = node.HeroLevel.Value;
        value.HeroRank = node.HeroRank.Value;
        // Always adds exactly Count (8) entries, one per slot, copying only MentalID; e.g. slot 2
        // holding mental 15 yields an entry with MentalID 15.
        for (int i = 0; i < ReceiveDataMentalBookList.Count; ++i)
        {
            ServantMental slot = new ServantMental();
            slot.MentalID = node.HeroMentalBookList[i].MentalID.Value;
            value.HeroMentalBookList.Add(slot);
        }
        value.HeroStar = node.HeroStar.Value;
        value.ID = node.ID.Value;
        value.MagicProperty = (MagicProperty)node.MagicProperty;
        foreach (ViReceiveDataArrayNode<ReceiveDataPlantProperty> element in node.PlantPropertyList.Array)
        {
            value.PlantPropertyList.Add((PlantProperty)element.Property);
        }
        // Write position in the fixed spell slots; it stops at ServantSpellList.Count, so received
        // spells past that capacity are dropped.
        int spellSlot = 0;
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.SpellPropertyList.Array)
        {
            if (spellSlot >= ServantSpellList.Count)
            {
                break;
            }
            // The UInt32 spell value is cast to Int32, so values above 2147483647 turn negative.
            value.SpellPropertyList[spellSlot++] = (Int32)element.Property.Value.Value;
        }
        value.TemplateID = node.TemplateID.Value;
        return value;
    }
}
