public class BattleSpaceResult
{
}
