public class ReceiveDataAccumulateRewardNodeList : ViReceiveDataNode
{
}
