/// <summary>
/// Declares no members; only casts or default give it values.
/// </summary>
public enum DoubleRewardType
{
}
