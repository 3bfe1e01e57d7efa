public class ReceiveDataTaskProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 IsTaskCompleted;
    public ViReceiveDataUInt32 IsTaskReceived;
    public ViReceiveDataUInt32 TaskCount;
    public ViReceiveDataUInt32 TaskID;
    public ViReceiveDataUInt32 TaskMaxCount;
}
