/*
 * Defines one equipment piece: slot type, icon, rank, level cap, suit id and upgrade experience.
 * Three arrays follow: two upgrade attributes with property, value and growth, up to six compose
 * ingredients keyed by ItemStruct, and up to sixteen loot entries.
 */
using UnityEngine;

public class EquipStruct : ViSealedData
{
    public class BasicAttribute
    {
        public int PropertyID;
        public int PropertyValue;
        public int GrowthValue;
    }

	public class ItemNode
	{
		public ViForeignKey32<ItemStruct> ItemID;
		public int NeedCount;
	}

	private static readonly uint STRENGTH_ATTR_MAX = 2;
	
	private static readonly uint COMPOSE_MAX = 6;
	
	private static readonly uint LOOT_MAX = 16;
	
	public ViEnum32<EquipType> EquipPositionType;

    public string Icon;
	public int EquipRankValue;
	public int EquipMaxLevel;
	/// <summary>
	/// EquipSuitID is a plain int, not a foreign key.
	/// </summary>
	public int EquipSuitID;
	public int EquipUpgradeExp;
    
	public ViStaticArray<BasicAttribute> UpgradeAttributeList = new ViStaticArray<BasicAttribute>(STRENGTH_ATTR_MAX);
	
	public ViStaticArray<ItemNode> ComposeNeedList = new ViStaticArray<ItemNode>(COMPOSE_MAX);

	public ViStaticArray<LootNode> LootNodeList = new ViStaticArray<LootNode>(LOOT_MAX);
}
