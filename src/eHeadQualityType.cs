/// <summary>
/// 头像品质框的类型
/// </summary>
public enum eHeadQualityType
{
    HeadQualityType_None = 0,
}
