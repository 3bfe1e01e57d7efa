/// <summary>
/// Enum declaring no named members, so every value is an unnamed number.
/// </summary>
public enum AdventureType
{
}
