public class ReceiveDataDailyRewardProperty : ViReceiveDataNode
{
}
