public class ServerItem
{
}
