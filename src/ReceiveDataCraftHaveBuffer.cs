public class ReceiveDataCraftHaveBuffer : ViReceiveDataNode
{
}
