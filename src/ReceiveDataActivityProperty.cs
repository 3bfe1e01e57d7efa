/// <summary>
/// Received node holding two daily Int32 counters, purchases and entries.
/// </summary>
public class ReceiveDataActivityProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 TodayBuyCount;
    public ViReceiveDataInt32 TodayEnterCount;
}
