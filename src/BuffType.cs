/// <summary>
/// An enumeration type for buff kinds, declared with no members.
/// </summary>
public enum BuffType
{
}
