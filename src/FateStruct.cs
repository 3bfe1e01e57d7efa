/*
 * Defines two kinds of fate bonus. There are up to eight hero fates, each naming up to four hero
 * ids with up to three PropertyIndex bonuses, and up to four equip fates, each tied to one
 * uiEquipID with up to three bonuses.
 */
using UnityEngine;

public class FateStruct : ViSealedData
{
	public class FatePropertyNode
	{
		public ViEnum32<PropertyIndex> PropertyID;
		public int PropertyValue;
	}

	public class HeroFateNode
	{
		public string FateName;
		
		/// <summary>
		/// The outer constants used here are set before any node exists; eight hero fates hold at
		/// most 32 hero ids and 24 property pairs.
		/// </summary>
		public ViStaticArray<int> FateHeroList = new ViStaticArray<int>(HERO_COUNT_MAX);

		public ViStaticArray<FatePropertyNode> HeroPropertyNodeList = new ViStaticArray<FatePropertyNode>(PROPERTY_FATE_MAX);
	}

	public class EquipFateNode
	{
        public int uiEquipID;
		
		public string FateName;
		
		public ViStaticArray<FatePropertyNode> EquipPropertyNodeList = new ViStaticArray<FatePropertyNode>(PROPERTY_FATE_MAX);
	}

	private static readonly uint HERO_FATE_MAX = 8;

	private static readonly uint EQUIP_FATE_MAX = 4;

	private static readonly uint HERO_COUNT_MAX = 4;
	
	private static readonly uint PROPERTY_FATE_MAX = 3;
	
	public ViStaticArray<HeroFateNode> HeroFateNodeList = new ViStaticArray<HeroFateNode>(HERO_FATE_MAX);
	
	public ViStaticArray<EquipFateNode> EquipFateNodeList = new ViStaticArray<EquipFateNode>(EQUIP_FATE_MAX);
}
