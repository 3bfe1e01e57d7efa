public enum BattleEntityType
{
    BET_Monster,
}
