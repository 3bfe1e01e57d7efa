public class BattlePetContainer
{
}
