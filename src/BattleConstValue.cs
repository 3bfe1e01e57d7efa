/// <summary>
/// Battle constants; three slots for the friendship feature.
/// </summary>
public static class BattleConstValue
{
    public const int THREE_FRIENDSHIP_SLOT_NUM = 3;
}
