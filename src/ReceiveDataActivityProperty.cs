public class ReceiveDataActivityProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TodayBuyCount;
    public ViReceiveDataUInt32 TodayEnterCount;
}
