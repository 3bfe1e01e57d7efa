/// <summary>
/// Received craft buffer purchase: buffer id and its Int32 state.
/// </summary>
public class ReceiveDataCraftBuyBuffer : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BufferID;
    public ViReceiveDataInt32 BufferState;
}
