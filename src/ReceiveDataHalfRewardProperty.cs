public class ReceiveDataHalfRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 HalfBuyState;
}
