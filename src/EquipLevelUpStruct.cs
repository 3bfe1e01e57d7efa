/*
 * Holds seven EquipRankNode slots, each carrying a NeedGold amount.
 */
using UnityEngine;

public class EquipLevelUpStruct : ViSealedData
{
    public class EquipRankNode
    {
        public int NeedGold;
    }

	private static readonly uint RANK_MAX = 7;

	public ViStaticArray<EquipRankNode> EquipRankNodeList = new ViStaticArray<EquipRankNode>(RANK_MAX);
}
