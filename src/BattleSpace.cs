public class BattleSpace : SpaceBattleProgress
{
}
