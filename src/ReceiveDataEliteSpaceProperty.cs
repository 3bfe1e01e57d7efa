/// <summary>
/// Received elite space counters: entries today and resets today.
/// </summary>
public class ReceiveDataEliteSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 TodayEnterCount;
    public ViReceiveDataInt32 TodayResetCount;
}
