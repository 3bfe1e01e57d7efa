/// <summary>
/// UISOUND_LVLUP is the only member, so it has value 0 and equals default(SoundEnum).
/// </summary>
public enum SoundEnum
{
    UISOUND_LVLUP,
}
