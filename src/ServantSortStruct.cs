/// <summary>
/// Groups the servant sort orders QUALITY, RECENT_GET and TYPE_LEVEL, numbered 0 to 2.
/// </summary>
public class ServantSortStruct
{
    public enum SortType
    {
        QUALITY,
        RECENT_GET,
        TYPE_LEVEL,
    }
}
