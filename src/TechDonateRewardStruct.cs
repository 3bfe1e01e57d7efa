/// <summary>
/// Holds only a RewardStruct key for a faction donation reward.
/// </summary>
public class TechDonateRewardStruct : ViSealedData
{
	public ViForeignKey32<RewardStruct> FactionRewardID;
}
