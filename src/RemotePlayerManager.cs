public class RemotePlayerManager
{
}
