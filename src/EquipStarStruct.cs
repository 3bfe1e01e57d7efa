/*
 * Defines one star level: StarValue, up to two upgrade needs of rank and count, and up to five
 * property id-value pairs.
 */
using UnityEngine;

public class EquipStarStruct : ViSealedData
{
	public class UpgradeNeedNode
	{
		public int NeedRank;
		public int NeedCount;
	}

	public class EquipStarNode
	{
		/// <summary>
		/// PropertyID is a plain int here, unlike the PropertyIndex enum or AttributeNameStruct key
		/// used in other records.
		/// </summary>
		public int PropertyID;
		public int PropertyValue;
	}
	
	private static readonly uint STAR_COST_MAX = 2;
	
	private static readonly uint STAR_PROPERTY_MAX = 5;

	public int StarValue;

	public ViStaticArray<UpgradeNeedNode> UpgradeNeedNodeList = new ViStaticArray<UpgradeNeedNode>(STAR_COST_MAX);
	
	public ViStaticArray<EquipStarNode> EquipStarNodeList = new ViStaticArray<EquipStarNode>(STAR_PROPERTY_MAX);
}
