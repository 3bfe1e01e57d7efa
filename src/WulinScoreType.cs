/// <summary>
/// Declares no members, so every value is an unnamed number, default 0.
/// </summary>
public enum WulinScoreType
{
}
