/*
 * Defines an equipment suit: EquipSuitID, a SuitEffect string, and up to eight property entries
 * keyed by AttributeNameStruct, each holding seven rank integers, so at most 56 rank values.
 */
using UnityEngine;

public class EquipSuitStruct : ViSealedData
{
    public class EquipStructNode
    {
        public ViForeignKey32<AttributeNameStruct> PropertyID;
        /// <summary>
        /// Reads the outer EQUIP_RANK_MAX; static fields are set before any node is built, so their
        /// later declaration is harmless.
        /// </summary>
        public ViStaticArray<int> EquipRankList = new ViStaticArray<int>(EQUIP_RANK_MAX);
    }

    private static readonly uint EQUIP_SUIT_MAX = 8;

    private static readonly uint EQUIP_RANK_MAX = 7;

    public int EquipSuitID;

    public ViStaticArray<EquipStructNode> EquipSuitList = new ViStaticArray<EquipStructNode>(EQUIP_SUIT_MAX);

    public string SuitEffect;
}
