/// <summary>
/// The item kinds that the store rows tell apart by ItemStruct.m_ItemType: the values are the item types of
/// ItemType (ConstData) that the rows hold; the common soul has no item type there.
/// </summary>
public enum ItemDefineType
{
    GameItemTypeEquip = 6,          // ITEM_TYPE_EQUIP_CHIP
    GameItemTypeHeroSoul = 3,       // ITEM_TYPE_HERO_CHIP
    GameItemTypeMagicSoul = 15,     // ITEM_TYPE_MAGIC_CHIP
    GameItemTypeCommonSoul = 100,
    GameItemTypeGold = 1,           // ITEM_TYPE_RESOURCE
}
