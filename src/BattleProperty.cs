public class BattleProperty
{
}
