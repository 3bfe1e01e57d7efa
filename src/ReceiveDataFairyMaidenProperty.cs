public class ReceiveDataFairyMaidenProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BoxID;
    public ViReceiveDataInt32 BuySingleCount;
    public ViReceiveDataString PictureData;
    public ViReceiveDataString PictureID;
    public ViReceiveDataInt32 RefreshCount;
}
