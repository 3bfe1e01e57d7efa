public class FightDropItem
{
}
