public class ReceiveDataCraftBufferState : ViReceiveDataNode
{
    public ViReceiveDataUInt32 CRAFT_BUFFER_STATE_END;
    public ViReceiveDataUInt32 CRAFT_BUFFER_STATE_NEW;
}
