public enum ItemDefineType
{
    GameItemTypeEquip,
    GameItemTypeHeroSoul,
    GameItemTypeMagicSoul,
    GameItemTypeCommonSoul,
    GameItemTypeGold,
}
