/// <summary>
/// Enum of monster types; only ENT_CAMP is declared.
/// </summary>
public enum MonsterType
{
    ENT_CAMP,
}
