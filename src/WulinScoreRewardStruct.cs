/// <summary>
/// Ties a score type and a score value to a RewardStruct key.
/// </summary>
public class WulinScoreRewardStruct : ViSealedData
{
    public ViEnum32<WulinScoreType> WulinMasterType;
    public int WulinScore;
    public ViForeignKey32<RewardStruct> WulinScoreReward;
}
