public class FactionCopyBattleSpace : SpaceBattleProgress
{
}
