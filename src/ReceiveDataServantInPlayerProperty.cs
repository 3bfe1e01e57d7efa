using System;

public class ReceiveDataServantInPlayerProperty : ViReceiveDataNode
{
    public ReceiveDataBaseBattleProperty BaseBattleProperty;
    public ReceiveDataGameUnitBattleProperty BattleProperty;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> EquipFateList;
    public ViReceiveDataUInt32 EquipMasterStarID;
    public ViReceiveDataUInt32 EquipMasterStrengthID;
    public ViReceiveDataUInt32 EquipMasterUpgradeID;
    public ViReceiveDataUInt32 FightPower;
    public ReceiveDataServantEquipList HeroEquipList;
    public ViReceiveDataUInt32 HeroExp;
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> HeroFateList;
    public ViReceiveDataUInt32 HeroLevel;
    public ReceiveDataMentalBookList HeroMentalBookList;
    public ViReceiveDataUInt32 HeroRank;
    public ViReceiveDataUInt32 HeroStar;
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
        value.BaseBattleProperty = (BaseBattleProperty)node.BaseBattleProperty;
        value.BattleProperty = (GameUnitBattleProperty)node.BattleProperty;
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.EquipFateList.Array)
        {
            value.EquipFateList.Add((UInt32Property)element.Property);
        }
        value.FightPower = (UInt32)node.FightPower.Value;
        value.HeroExp = (UInt32)node.HeroExp.Value;
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.HeroFateList.Array)
        {
            value.HeroFateList.Add((UInt32Property)element.Property);
        }
        value.HeroLevel = (UInt32)node.HeroLevel.Value;
        value.HeroRank = (Int32)node.HeroRank.Value;
        value.HeroStar = (Int32)node.HeroStar.Value;
        value.ID = (UInt64)node.ID.Value;
        value.MagicProperty = (MagicProperty)node.MagicProperty;
        foreach (ViReceiveDataArrayNode<ReceiveDataPlantProperty> element in node.PlantPropertyList.Array)
        {
            value.PlantPropertyList.Add((PlantProperty)element.Property);
        }
        foreach (ViReceiveDataArrayNode<ReceiveDataUInt32Property> element in node.SpellPropertyList.Array)
        {
            value.SpellPropertyList.Add((UInt32)element.Property.Value.Value);
        }
        value.TemplateID = (UInt32)node.TemplateID.Value;
        return value;
    }
}
