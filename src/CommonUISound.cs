/// <summary>
/// Indexes into CommonResourceName.UISoundNames.
/// </summary>
public enum CommonUISound
{
	COMMON_UI_SOUND_CLICK_A,
	COMMON_UI_SOUND_CLOSEWND_B,
}
