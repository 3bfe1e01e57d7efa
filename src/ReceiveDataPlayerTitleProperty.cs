/// <summary>
/// Received title node: title id and its UInt64 lifetime.
/// </summary>
public class ReceiveDataPlayerTitleProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TitleID;
    public ViReceiveDataUInt64 TitleLifeTime;
}
