public class ReceiveDataServantMental : ViReceiveDataNode
{
}
