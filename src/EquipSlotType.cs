public enum EquipSlotType
{
    WEAPON,
    CLOTH,
    HELMET,
    CUFF,
    BELT,
    BOOT,
    NECKLACE,
    RING,
}
