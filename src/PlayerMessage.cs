public class PlayerMessage
{
}
