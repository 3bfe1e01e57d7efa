/// <summary>
/// Time conversion constants typed long; seconds per day is SECOND_PER_HOUR × HOUR_PER_DAY = 3600 ×
/// 24 = 86400.
/// </summary>
public static class TimeConstValue
{
    public const long SECOND_PER_MINUTE = 60;
    public const long SECOND_PER_HOUR = 3600;
    public const long HOUR_PER_DAY = 24;
}
