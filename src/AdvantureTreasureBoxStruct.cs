/// <summary>
/// One data row for a treasure box with parallel free and paid paths. Each path has its own open
/// reward, receive reward and trigger, and BuyNeedMoney prices the paid path.
/// </summary>
public class AdvantureTreasureBoxStruct : ViSealedData
{
    public int MaxReceiveCount;
    public int ContinueTime;
    public int FreeOpenRewardID;
    public int BuyOpenRewardID;
    public int BuyNeedMoney;
    public int FreeReceiveRewardID;
    public int BuyReceiveRewardID;
    public int EmailItemID;
    public int EmailUnitCount;
    public int FreeBoxTriggerID;
    public int BuyBoxTriggerID;
    public int ShowItemID1;
    public int ShowItemID2;
}
