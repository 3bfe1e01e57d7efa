/// <summary>
/// Wraps a single received Int8 as a data node.
/// </summary>
public class ReceiveDataInt8Property : ViReceiveDataNode
{
    public ViReceiveDataInt8 Value;
}
