public class ActivityBattleResult
{
}
