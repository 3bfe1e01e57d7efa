/// <summary>
/// Received space node holding one Int32 star value.
/// </summary>
public class ReceiveDataSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 Star;
}
