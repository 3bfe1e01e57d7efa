/*
 * Loot table record made of a Jinbi min-max range, one Buff entry and twenty LootItemNode slots.
 * Each slot has a probability, an ItemStruct key and a count.
 */
using System;
using UnityEngine;

/////////////////////////////////// ⌒ ///////////////////////////////////
public  class LootStruct : ViSealedData
{
    
    private static UInt32 MAX_LOOT = 20;

    public class LootItemNode
    {
        public Int32 Probability;
        public ViForeignKey32<ItemStruct> ItemStuct = new ViForeignKey32<ItemStruct>();
        public Int32 itemCount;
    };
    public class LootRes
    {
        public Int32 Min;
        public Int32 Max;
    };
    public LootRes Jinbi = new LootRes();

    /// <summary>
    /// Buff reuses LootItemNode, so it also carries a probability, an item key and a count.
    /// </summary>
    public LootItemNode Buff = new LootItemNode();


    public ViStaticArray<LootItemNode> LootItems = new ViStaticArray<LootItemNode>(MAX_LOOT);
};
