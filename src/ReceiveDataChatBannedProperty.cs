public class ReceiveDataChatBannedProperty : ViReceiveDataNode
{
}
