public class PlayerReceiveProperty
{
}
