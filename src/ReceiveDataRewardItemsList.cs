public class ReceiveDataRewardItemsList : ViReceiveDataNode
{
    public ViReceiveDataUInt32 Count;
}
