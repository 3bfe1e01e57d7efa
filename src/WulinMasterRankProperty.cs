/// <summary>
/// Has no fields, so serializing it moves no data.
/// </summary>
public class WulinMasterRankProperty
{
}
