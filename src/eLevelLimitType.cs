/// <summary>
/// 功能开放等级限制的类型
/// </summary>
public enum eLevelLimitType
{
    E_LEVEL_LIMIT_UNION = 1,
}
