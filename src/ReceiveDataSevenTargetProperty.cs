public class ReceiveDataSevenTargetProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ArchiveCount;
    public ViReceiveDataUInt32 IsTargetCompleted;
    public ViReceiveDataUInt32 IsTargetReceived;
    public ViReceiveDataUInt32 TargetID;
    public ViReceiveDataUInt32 TotalCount;
}
