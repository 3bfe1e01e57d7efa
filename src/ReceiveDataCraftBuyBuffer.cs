public class ReceiveDataCraftBuyBuffer : ViReceiveDataNode
{
}
