/// <summary>
/// Received link between a servant id and a stronghold id.
/// </summary>
public class ReceiveDataStrongholdServantProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ServantID;
    public ViReceiveDataUInt32 StrongHoldID;
}
