public class ReceiveDataFriendRelationProperty : ViReceiveDataNode
{
}
