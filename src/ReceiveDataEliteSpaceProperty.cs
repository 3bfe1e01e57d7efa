public class ReceiveDataEliteSpaceProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 TodayEnterCount;
    public ViReceiveDataUInt32 TodayResetCount;
}
