/// <summary>
/// 爬塔宝箱的类型
/// </summary>
public enum _craftBoxType
{
    ENUM_COPPER = 1,
    ENUM_SILVER = 2,
}
