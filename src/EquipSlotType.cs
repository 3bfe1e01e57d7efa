/// <summary>
/// WEAPON is 1 and later members count up, so RING is 8 and default 0 matches no member.
/// </summary>
public enum EquipSlotType
{
    WEAPON = 1,
    CLOTH,
    HELMET,
    CUFF,
    BELT,
    BOOT,
    NECKLACE,
    RING,
}
