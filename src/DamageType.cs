/// <summary>
/// Declares no members, so a value can only come from a cast or from the default of 0.
/// </summary>
public enum DamageType
{
}
