/// <summary>
/// Received state of one black-shop slot: item identity and type, count, old and new price, status,
/// and a purchase count against its limit.
/// </summary>
public class ReceiveDataBlackShopItemProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 BuyCount;
    public ViReceiveDataInt32 BuyLimitCount;
    public ViReceiveDataInt32 ItemCount;
    public ViReceiveDataUInt32 ItemID;
    public ViReceiveDataInt32 ItemNowPrice;
    public ViReceiveDataInt32 ItemOldPrice;
    public ViReceiveDataInt32 ItemStatus;
    public ViReceiveDataInt32 ItemType;
    public ViReceiveDataUInt32 SlotID;
}
