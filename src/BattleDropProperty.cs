public class BattleDropProperty
{
}
