/// <summary>
/// 全部技能的资源依赖表（由配置数据绑定）
/// </summary>
public class SkillResDependDesc
{
    public static SkillResDepDesc[] ResDependDesc = null;
}
