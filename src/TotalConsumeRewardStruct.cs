/// <summary>
/// Holds a single RewardStruct foreign key for the accumulated consumption reward.
/// </summary>
public class TotalConsumeRewardStruct: ViSealedData
{
    //累计消费奖品
    public ViForeignKey32<RewardStruct> RewardItem;
}
