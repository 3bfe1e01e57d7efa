/// <summary>
/// Common sound names; UI_TANCHUGUANBI is the only member, with value 0.
/// </summary>
public enum CommonSoundName
{
    UI_TANCHUGUANBI,
}
