/// <summary>
/// Declares no members; values come only from casts or default.
/// </summary>
public enum ElementTypeEnum
{
}
