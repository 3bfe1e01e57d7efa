/// <summary>
/// Marker strings built into texts and replaced just before display: LF_4 marks a line break.
/// </summary>
public static class ConstString
{
	public const string LF_4 = "[LF]";
}
