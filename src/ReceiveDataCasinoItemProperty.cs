/// <summary>
/// Received casino item: template, random index and an opened value.
/// </summary>
public class ReceiveDataCasinoItemProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 AlreadyOpened;
    public ViReceiveDataInt32 RandomIndex;
    public ViReceiveDataUInt32 TemplateID;
}
