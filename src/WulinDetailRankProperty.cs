/// <summary>
/// Has no fields, so its serializer writes and reads no data for it.
/// </summary>
public class WulinDetailRankProperty
{
}
