/// <summary>
/// Data row holding a single foreign key into the reward table.
/// </summary>
public class ArenaTopRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardID;
}
