/// <summary>
/// Priorities passed to SoundManager.PlayUISound; the windows play their sounds at 150.
/// </summary>
public static class UISoundPriority
{
    public const int Leave_Sound = 150;
}
