/// <summary>
/// Received seven-target entry: target id, archive and total counts, completed and received states.
/// </summary>
public class ReceiveDataSevenTargetProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ArchiveCount;
    public ViReceiveDataInt32 IsTargetCompleted;
    public ViReceiveDataInt32 IsTargetReceived;
    public ViReceiveDataUInt32 TargetID;
    public ViReceiveDataInt32 TotalCount;
}
