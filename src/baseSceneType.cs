/// <summary>
/// 场景（空间）类型编号
/// </summary>
public enum baseSceneType
{
    VELO1200 = 1200,
}
