public class ReceiveDataDailyRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ReceiveState;
}
