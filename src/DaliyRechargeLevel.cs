/// <summary>
/// 每日累计充值的一档：达到的最低充值金额与该档奖励
/// </summary>
public class DaliyRechargeLevel
{
    public uint NeedRMBMin;
    public RewardItemsList RewardItemsList;
}
