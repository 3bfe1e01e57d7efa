/// <summary>
/// Received craft space node holding a single MaxStar value.
/// </summary>
public class ReceiveDataCraftSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 MaxStar;
}
