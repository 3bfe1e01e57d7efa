/// <summary>
/// Enumerates ranking reward kinds; ArenaReward is its only value.
/// </summary>
public enum RankRewardType
{
    ArenaReward,
}
