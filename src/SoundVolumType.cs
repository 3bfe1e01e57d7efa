/// <summary>
/// UI3 is the only member, with value 0, which is also default(SoundVolumType).
/// </summary>
public enum SoundVolumType
{
    UI3,
}
