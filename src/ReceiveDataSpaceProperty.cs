public class ReceiveDataSpaceProperty : ViReceiveDataNode
{
}
