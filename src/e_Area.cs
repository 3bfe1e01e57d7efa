/// <summary>
/// 发行地区
/// </summary>
public enum e_Area
{
    CN = 0,
    EU = 1,
}
