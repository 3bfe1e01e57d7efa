public class GameUnitBattleProperty
{
}
