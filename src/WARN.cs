/// <summary>
/// Text IDs of warnings shown in the bottom bar.
/// </summary>
public static class WARN
{
	public const int GAMEWARN1228 = 1228;
}
