/// <summary>
/// Marker strings built into texts and replaced just before display: LF_4 marks a line break
/// (three characters: the suit panel trims a trailing one by that length).
/// </summary>
public static class ConstString
{
	public const string LF_4 = "[n]";
}
