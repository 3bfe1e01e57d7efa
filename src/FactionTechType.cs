/// <summary>
/// Two faction tech kinds, valued 0 and 1 in declaration order.
/// </summary>
public enum FactionTechType
{
    TECH_TYPE_HALL,
    TECH_TYPE_NOTOPEN,
}
