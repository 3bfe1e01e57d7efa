/*
 * Defines item-related records. ItemStruct is the item template: icon, type, level, stack, rank,
 * price and text fields, a loot-view resource key, six attribute slots and sixteen loot slots. It
 * also has small accessors for its icon, name and note, and one that maps rank to a color number.
 * ComposeStruct lists up to five item-and-count pairs, and MailStruct holds mail text with a
 * reward key. The four classes before ItemStruct are plain holders, not sealed records.
 */
using System;

public class ItemModValue
{
    public ViUnitValue Value;
    public ViUnitRefValue RefValue;
};
public class ItemUseStruct
{
    public Int32 ReqLevel;
    public Int32 ReqJob;
    public Int32 Reserve1;
    public Int32 Reserve2;
    public Int32 Reserve3;
    public Int32 Reserve4;
};
/// <summary>
/// Holds four parallel sets (Fighter, Enchanter, MeleeFighter, Bowman), each with an icon, a name,
/// a note, a PlayerConfigStruct view key and a ResourceStruct weapon-view key.
/// </summary>
public class EquipView
{
    public string m_kFighterIcon;
    public string m_kEnchanterIcon;
    public string m_kMeleeFighterIcon;
    public string m_kBowmanIcon;

    public string m_kFighterName;
    public string m_kEnchanterName;
    public string m_kMeleeFighterName;
    public string m_kBowmanName;

    public string m_kFighterNote;
    public string m_kEnchanterNote;
    public string m_kMeleeFighterNote;
    public string m_kBowmanNote;

    public int m_Character;

    public ViForeignKey32<PlayerConfigStruct> m_kFighterEquipView = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kEnchanterEquipView = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kMeleeFighterView = new ViForeignKey32<PlayerConfigStruct>();
    public ViForeignKey32<PlayerConfigStruct> m_kBowmanView = new ViForeignKey32<PlayerConfigStruct>();

    public ViForeignKey32<ResourceStruct> m_kFighterEquipWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kEnchanterEquipWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kMeleeFighterWeaponView = new ViForeignKey32<ResourceStruct>();
    public ViForeignKey32<ResourceStruct> m_kBowmanWeaponView = new ViForeignKey32<ResourceStruct>();
};
public class ItemUseEffect
{
    public Int32 Value1;
    public Int32 Value2;
    public Int32 Value3;
    public Int32 Value4;
};

/////////////////////////////////// ⌒ ///////////////////////////////////
public class ItemStruct : ViSealedData
{
    public string m_ItemIcon;
    public ViEnum32<ItemType> m_ItemType;
    public Int32 m_NeedLevel;
    public Int32 m_ItemStack;
    public Int32 m_EffectValue;
    public Int32 m_MagicProvideExp;
    public Int32 m_ItemRank;
    public Int32 m_SoldPrice;
    public Int32 m_ComposeID;
    public string m_Characters;
    public string m_Describe;
    public int m_ItemViewType;

    public ViForeignKey32<ResourceStruct> m_kLootView = new ViForeignKey32<ResourceStruct>();
    /// <summary>
    /// ATTR_MAX and LOOT_MAX are static, so they already hold 6 and 16 when this instance
    /// initializer runs, even though they are declared further down.
    /// </summary>
    public ViStaticArray<ItemStruct.AttrNode> m_kAttrList = new ViStaticArray<ItemStruct.AttrNode>(ATTR_MAX);
    public ViStaticArray<LootNode> m_kLootList = new ViStaticArray<LootNode>(LOOT_MAX);

    private static UInt32 ATTR_MAX = 6;
    private static UInt32 LOOT_MAX = 16;
    public Int32 RandomRewardID;          //随机奖励包ID
    public Int32 IsAutoRandomAdd;         //开启背包是否自动随机奖励
    public string GetIcon(byte occupation)
    {
        return m_ItemIcon;
    }
    public string GetName(byte occupation)
    {
        // Name is not declared in this class, so it comes from the ViSealedData base; the same
        // holds for Note below.
        return Name;
    }
    public string GetNote(byte occupation)
    {
        return Note;
    }

    /// <summary>
    /// Rank 0 is reported as color 1, and any other rank is returned unchanged. Ranks 0 and 1
    /// therefore share color 1, and rank 4 gives 4.
    /// </summary>
    public int GetColor()
    {
        if( m_ItemRank == 0 )
            return 1;

        return m_ItemRank;
    }
    public bool IsCanUse
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Value-type pair of attribute id and value; a default slot has both set to 0.
    /// </summary>
    public struct AttrNode
	{
		public Int32 AttrID;
		public Int32 AttValue;
	};
}


public class ComposeStruct : ViSealedData
{
    private static UInt32 MAX_EQUIP = 5;
    /// <summary>
    /// Struct pair of an item key and a count; NeedItem holds five of them.
    /// </summary>
    public struct ComposeItemNode
    {
        public ViForeignKey32<ItemStruct> ItemTemplateID;
        public Int32 ItemCount;
    };
    public ViStaticArray<ComposeItemNode> NeedItem = new ViStaticArray<ComposeItemNode>(MAX_EQUIP);
};

/// <summary>
/// Mail template with type, interval, sender, title, content, a forward type and value, and a
/// RewardStruct key created with the record.
/// </summary>
public class MailStruct : ViSealedData
{
    public Int32 MailType;
    public Int32 RemainInterval;
    public string SenderName;
    public string Title;
    public string Content;	//	内容
    public Int32 ForwardType;
    public string ForwardValue;
    public ViForeignKey32<RewardStruct>RewardItems= new ViForeignKey32<RewardStruct>();
}
