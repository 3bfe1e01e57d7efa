/// <summary>
/// A reward tier built from the server's config: the config's ID, the action header ID and the
/// tier index (which key the player's claim of this tier).
/// </summary>
public class DayChargeRewardData : RewardDataBase
{
    public DayChargeRewardData(int id, uint headerID, uint tierIndex)
    {
        ID = id;
        this.headerID = headerID;
        this.tierIndex = tierIndex;
    }
}
