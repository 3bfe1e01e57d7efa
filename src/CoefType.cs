/// <summary>
/// Declares no members; any value it holds comes from a cast or from its default of 0.
/// </summary>
public enum CoefType
{
}
