public class HayBattleFormation
{
}
