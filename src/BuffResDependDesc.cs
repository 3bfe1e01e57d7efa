/// <summary>
/// 全部Buff的资源依赖表（由配置数据绑定）
/// </summary>
public class BuffResDependDesc
{
    public static BuffResDepDesc[] ResDependDesc = null;
}
