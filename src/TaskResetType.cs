/// <summary>
/// No named members; any value comes from a cast, and the default is 0.
/// </summary>
public enum TaskResetType
{
}
