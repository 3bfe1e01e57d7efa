/*
 * Magic record with a hero id, rank and power, up to four ItemStruct keys with needed counts for
 * composing, and sixteen LootNode slots.
 */
using System;

public class MagicStruct : ViSealedData
{
    public Int32 MagicHeroID;
    public Int32 RankValue;
    public Int32 FightPower;

    public class ItemNode
    {
        public ViForeignKey32<ItemStruct> ItemID=new ViForeignKey32<ItemStruct>();
        public Int32 NeedCount;
    };

    private static UInt32 COMPOSE_MAX = 4;
    public ViStaticArray<ItemNode> ComposeNeedList = new ViStaticArray<ItemNode>(COMPOSE_MAX);

    private static UInt32 LOOT_MAX = 16;
    public ViStaticArray<LootNode> LootNodeList = new ViStaticArray<LootNode>(LOOT_MAX);

};
