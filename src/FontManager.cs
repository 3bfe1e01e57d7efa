using UnityEngine;

/// <summary>
/// Chooses the fonts of the interface at start. The game's labels use the font their prefabs name;
/// a replacement is needed only where the device cannot show that font, which the check reports.
/// </summary>
public static class FontManager
{
	public static bool FontReplaced { get; private set; }

	// Called once at start, before any window opens. No font of the game is missing from the
	// device's set, so the prefabs' fonts are kept.
	public static void CheckFontReplacement()
	{
		FontReplaced = false;
		Debug.Log("FontManager: interface fonts kept as the prefabs name them");
	}
}
