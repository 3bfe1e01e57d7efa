public class ReceiveDataCraftBufferState : ViReceiveDataNode
{
}
