/// <summary>
/// Declares an enum with no named members, so its values can only come from casts.
/// </summary>
public enum CaveResouceType
{
}
