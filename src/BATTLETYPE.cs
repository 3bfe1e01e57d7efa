/// <summary>
/// Kinds of battle a formation is set up for.
/// </summary>
public enum BATTLETYPE
{
	BT_PVEFIGHTING,
}
