/// <summary>
/// The colour an entity message (EntityMessageLogStruct) is shown in, by the number the table holds.
/// </summary>
public enum EntityMessageColor
{
}
