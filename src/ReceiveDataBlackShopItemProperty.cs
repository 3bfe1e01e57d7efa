public class ReceiveDataBlackShopItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 BuyCount;
    public ViReceiveDataUInt32 BuyLimitCount;
    public ViReceiveDataUInt32 ItemCount;
    public ViReceiveDataUInt32 ItemID;
    public ViReceiveDataUInt32 ItemNowPrice;
    public ViReceiveDataUInt32 ItemOldPrice;
    public ViReceiveDataUInt32 ItemStatus;
    public ViReceiveDataUInt32 ItemType;
    public ViReceiveDataUInt32 SlotID;
}
