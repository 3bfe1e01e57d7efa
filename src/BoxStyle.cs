/// <summary>
/// Looks of a cornucopia stage box.
/// </summary>
public enum BoxStyle
{
	None,
	lowBox,
	betterBox,
	bestBox,
}
