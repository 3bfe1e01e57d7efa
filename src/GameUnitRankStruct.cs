/*
 * Defines one unit rank step: gold and up to three ItemStruct id-count needs (public
 * MAX_ITEM_COUNT), a rank value, a ColorStruct key and a GameUnitAttributes block created with the
 * record.
 */
using UnityEngine;

public class GameUnitRankStruct : ViSealedData
{
	public class RankNeedNode
	{
		public ViForeignKey32<ItemStruct> ItemID;
		public int ItemCount;
	}

	public static readonly uint MAX_ITEM_COUNT = 3;

	public int NeedGold;

	public int RankValue;

	public ViForeignKey32<ColorStruct> RankColor;

	public ViStaticArray<RankNeedNode> RankNeedNodeList = new ViStaticArray<RankNeedNode>(MAX_ITEM_COUNT);

	public GameUnitAttributes Attributies = new GameUnitAttributes();
}
