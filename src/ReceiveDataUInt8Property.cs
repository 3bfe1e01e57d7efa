/// <summary>
/// Wraps a single received UInt8 as a data node.
/// </summary>
public class ReceiveDataUInt8Property : ViReceiveDataNode
{
    public ViReceiveDataUInt8 Value;
}
