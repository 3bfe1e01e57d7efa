public class ReceiveDataFriendshipProperty : ViReceiveDataNode
{
}
