/// <summary>
/// ARENA_REWARD_ITEM is the only member, with value 0, which is also the enum's default.
/// </summary>
public enum TextForMatType
{
    ARENA_REWARD_ITEM,
}
