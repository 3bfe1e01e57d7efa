/// <summary>
/// QI_RI_KUANG_HUAN is the only member, with value 0, which is also default(SoundNameType).
/// </summary>
public enum SoundNameType
{
    QI_RI_KUANG_HUAN,
}
