/// <summary>
/// Holds only a RewardStruct key for one times stage.
/// </summary>
public class CornucopiaTimesStageStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> TimesStageRewardID;
}
