/*
 * Sets the equip level, experience and gold required for one upgrade step, plus up to two property
 * id-value pairs.
 */
using UnityEngine;

public class EquipUpgradeStruct : ViSealedData
{
	public class EquipUpgradeNode
	{
		public int PropertyID;
		public int PropertyValue;
	}
	
	private static readonly uint UPGRADE_PROPERTY_MAX = 2;
	
	public int NeedEquipLevel;
	public int NeedExp;
	public int NeedGold;
	public ViStaticArray<EquipUpgradeNode> EquipUpgradeNodeList = new ViStaticArray<EquipUpgradeNode>(UPGRADE_PROPERTY_MAX);
}
