/// <summary>
/// Indexes into CommonResourceName.UISoundNames.
/// </summary>
public enum RESOURCES
{
	FUNCTION_CLOSE_2,
}
