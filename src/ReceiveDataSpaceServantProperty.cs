public class ReceiveDataSpaceServantProperty : ViReceiveDataNode
{
}
