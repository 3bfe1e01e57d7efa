/// <summary>
/// Received buff node carrying only its UInt32 identifier.
/// </summary>
public class ReceiveDataBuffProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ID;
}
