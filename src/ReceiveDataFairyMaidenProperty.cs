/// <summary>
/// Received fairy maiden state: box, picture id and data, single-buy and refresh counters.
/// </summary>
public class ReceiveDataFairyMaidenProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BoxID;
    public ViReceiveDataInt32 BuySingleCount;
    public ViReceiveDataUInt64 PictureData;
    public ViReceiveDataInt32 PictureID;
    public ViReceiveDataInt32 RefreshCount;
}
