/// <summary>
/// Names shared by the game's windows.
/// </summary>
public static class GameCommon
{
	// Indexes into CommonResourceName.UISoundNames.
	public enum UISoundName
	{
		ONCHANGESERVANT,
		COMBINE_Servant,
	}
}
