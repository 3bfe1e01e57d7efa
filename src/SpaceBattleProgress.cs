public class SpaceBattleProgress
{
}
