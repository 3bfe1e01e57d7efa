/// <summary>
/// 关卡奖励领取状态
/// </summary>
public enum LevelRewardState
{
    receive = 1,    //可领取
    received = 2,   //已领取
}
