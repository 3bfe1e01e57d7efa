/// <summary>
/// The battle entity kinds the spaces test for, as GameEntityEype values.
/// </summary>
public static class BattleEntityType
{
    public const GameEntityEype BET_Monster = GameEntityEype.NPC;
}
