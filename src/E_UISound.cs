/// <summary>
/// Indexes into CommonResourceName.UISoundNames.
/// </summary>
public enum E_UISound
{
	Click,
}
