/// <summary>
/// Pairs a money cost with a SpecialRewardStruct key for a random reward.
/// </summary>
public class FactionOpenCardStruct : ViSealedData
{
    public int CostMoney;
    public ViForeignKey32<SpecialRewardStruct> RandomRewardID;
}
