/// <summary>
/// 奖励物品的类型
/// </summary>
public enum eItemReward
{
    EIR_Money = 1,
}
