/// <summary>
/// Received task entry: id, current and max count, completed and received states.
/// </summary>
public class ReceiveDataTaskProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 IsTaskCompleted;
    public ViReceiveDataInt32 IsTaskReceived;
    public ViReceiveDataInt32 TaskCount;
    public ViReceiveDataUInt32 TaskID;
    public ViReceiveDataInt32 TaskMaxCount;
}
