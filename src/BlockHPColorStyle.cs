/// <summary>
/// Colours of the block HP bar.
/// </summary>
public enum BlockHPColorStyle
{
	GREEN,
	BLUE,
	RED,
}
