/// <summary>
/// Holds only a RewardStruct key for one faction stage.
/// </summary>
public class FactionStageStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> SpaceRewardID;
}
