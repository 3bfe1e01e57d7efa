/// <summary>
/// Kinds of server notice.
/// </summary>
public enum NOTICE_TYPE
{
	NOTICE_TYPE_RED,
}
