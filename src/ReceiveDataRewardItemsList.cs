public class ReceiveDataRewardItemsList : ViReceiveDataNode
{
}
