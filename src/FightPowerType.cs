/// <summary>
/// Enum with no named members; only its default value 0 exists.
/// </summary>
public enum FightPowerType
{
}
