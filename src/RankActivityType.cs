/// <summary>
/// Identifies which ranking an activity uses, one value per ranked mode.
/// </summary>
public enum RankActivityType
{
    LVE_RANK,
    POWER_RANK,
    CRAFT_RANK,
    ROUNDFIGHT_RANK,
    WUDAOFIGHT_RANK,
}
