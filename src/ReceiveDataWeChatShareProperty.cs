public class ReceiveDataWeChatShareProperty : ViReceiveDataNode
{
}
