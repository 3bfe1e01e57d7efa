public class ReceiveDataCraftBuyBuffer : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BufferID;
    public ViReceiveDataUInt32 BufferState;
}
