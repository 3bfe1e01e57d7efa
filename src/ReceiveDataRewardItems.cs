public class ReceiveDataRewardItems : ViReceiveDataNode
{
}
