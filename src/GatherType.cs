/// <summary>
/// Enum with one member, GatherType_HangTask, which has value 0.
/// </summary>
public enum GatherType
{
    GatherType_HangTask,
}
