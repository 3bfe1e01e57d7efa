/// <summary>
/// 全部角色的资源依赖表（由配置数据绑定）
/// </summary>
public class CharacterResDependDesc
{
    public static CharacterResDepDesc[] ResDependDesc = null;
}
