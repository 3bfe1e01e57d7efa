public class BattlePropertyHelper
{
}
