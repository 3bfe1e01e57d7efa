/// <summary>
/// Holds a single RewardStruct foreign key for the accumulated-purchase reward.
/// </summary>
public class RechargeTotalBuyRewardStruct: ViSealedData
{
    //累计折算灵力类商品奖品
    public ViForeignKey32<RewardStruct> RewardItem;
}
