public class ReceiveDataServantList : ViReceiveDataNode
{
}
