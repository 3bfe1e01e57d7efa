/// <summary>
/// An enumeration type for artifact kinds, declared with no members.
/// </summary>
public enum ArtiFactType
{
}
