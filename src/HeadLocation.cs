/// <summary>
/// Where a head label sits on a character.
/// </summary>
public enum HeadLocation
{
	HeadTop,
}
