/// <summary>
/// A reward tier built from the server's config; the ID is the config's (the action header ID and
/// the tier index are not kept).
/// </summary>
public class DayChargeRewardData : RewardDataBase
{
    public DayChargeRewardData(int id, uint headerID, uint tierIndex)
    {
        ID = id;
    }
}
