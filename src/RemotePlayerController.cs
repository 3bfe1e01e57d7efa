/// <summary>
/// 主城与江湖大厅中由服务器同步的其他玩家角色
/// </summary>
public class RemotePlayerController : cAIPlayerController
{
}
