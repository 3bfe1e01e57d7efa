/// <summary>
/// Indexes into CommonResourceName.UISoundNames.
/// </summary>
public enum GameResCommonUi
{
	DATA_ID_SOUND_CANCEL,
}
