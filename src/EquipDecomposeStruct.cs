/*
 * Gives the money needed to melt an item and up to two item id-count pairs.
 */
using UnityEngine;

public class EquipDecomposeStruct : ViSealedData
{
	public class ItemNode
	{
		public int ItemID;
		public int ItemCount;
	}
	
	private static readonly uint ITEM_MAX = 2;

	public int MeltNeedMoney;

	public ViStaticArray<ItemNode> ItemNodeList = new ViStaticArray<ItemNode>(ITEM_MAX);
}
