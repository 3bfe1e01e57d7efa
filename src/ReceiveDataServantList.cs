public class ReceiveDataServantList : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Count;
}
