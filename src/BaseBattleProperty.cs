public class BaseBattleProperty
{
}
