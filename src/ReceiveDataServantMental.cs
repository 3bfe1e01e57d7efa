/// <summary>
/// Received mental slot node with a mental id and a template id.
/// </summary>
public class ReceiveDataServantMental : ViReceiveDataNode
{
    public ViReceiveDataUInt32 MentalID;
    public ViReceiveDataUInt32 TemplateID;
}
