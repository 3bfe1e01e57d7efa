/// <summary>
/// Enum with no named members; values come only from casts, and the default is 0.
/// </summary>
public enum TitleType
{
}
