/// <summary>
/// NGUI colour codes put in front of label texts.
/// </summary>
public static class FontColor
{
	public const string White = "[ffffff]";
	public const string Green = "[00ff00]";
	public const string Blue = "[00a2ff]";
	public const string Purple = "[c800ff]";
	public const string Golden = "[fee170]";
	public const string Yellow = "[ffff00]";
	public const string Red = "[ff0000]";
}
