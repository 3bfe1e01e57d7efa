public class ReceiveDataWeChatShareProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AlreadyReceived;
}
