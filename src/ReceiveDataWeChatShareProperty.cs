/// <summary>
/// Received share reward node holding one Int32 received value.
/// </summary>
public class ReceiveDataWeChatShareProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 AlreadyReceived;
}
