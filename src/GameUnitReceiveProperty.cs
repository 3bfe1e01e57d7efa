public class GameUnitReceiveProperty
{
}
