/// <summary>
/// Data row giving the money reward for a band of rank values.
/// </summary>
public class ArenaHistoryMaxRewardStruct : ViSealedData
{
    public int MinRankValue;
    public int MaxRankValue;
    public int RewardMoney;
}
