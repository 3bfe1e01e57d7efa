/// <summary>
/// Indexes into CommonResourceName.UISoundNames.
/// </summary>
public enum SoundWithCode
{
	BUTTON_CLICK_FUNCTION_NAVI,
	BUTTON_CLICK_NORMAL,
	FRAG_SYNTHESIS_SUCCEED,
}
