/// <summary>
/// Wraps a single received Int32 as a data node.
/// </summary>
public class ReceiveDataInt32Property : ViReceiveDataNode
{
    public ViReceiveDataInt32 Value;
}
