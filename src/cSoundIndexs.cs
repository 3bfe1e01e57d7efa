/// <summary>
/// 通用音效在音效名表中的序号
/// </summary>
public enum cSoundIndexs
{
    Button = 0,
}
