public class ReceiveDataAccumulateRewardNodeList : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Count;
}
