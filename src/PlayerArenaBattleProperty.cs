public class PlayerArenaBattleProperty
{
}
