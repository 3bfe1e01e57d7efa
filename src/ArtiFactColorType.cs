/// <summary>
/// An enumeration type for artifact colour kinds, with no members.
/// </summary>
public enum ArtiFactColorType
{
}
