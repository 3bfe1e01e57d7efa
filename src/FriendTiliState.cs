/// <summary>
/// 好友体力赠送/领取状态
/// </summary>
public enum FriendTiliState
{
    STATE_HAS_TO_GET = 1,   //可领取（可赠送）
}
