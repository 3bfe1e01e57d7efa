public class ReceiveDataHalfRewardProperty : ViReceiveDataNode
{
}
