public class CraftBattleResult
{
}
