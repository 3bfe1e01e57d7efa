/// <summary>
/// Holds a single RewardStruct foreign key for the accumulated charge reward.
/// </summary>
public class TotalChargeRewardStruct: ViSealedData
{
    //累计充值奖品
    public ViForeignKey32<RewardStruct> RewardItem;
}
