public class ReceiveDataCraftSpaceProperty : ViReceiveDataNode
{
}
