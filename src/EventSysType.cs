/// <summary>
/// Declares no members; any value must come from a cast.
/// </summary>
public enum EventSysType
{
}
