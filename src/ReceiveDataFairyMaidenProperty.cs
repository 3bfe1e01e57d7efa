public class ReceiveDataFairyMaidenProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BoxID;
    public ViReceiveDataUInt32 BuySingleCount;
    public ViReceiveDataString PictureData;
    public ViReceiveDataString PictureID;
    public ViReceiveDataUInt32 RefreshCount;
}
