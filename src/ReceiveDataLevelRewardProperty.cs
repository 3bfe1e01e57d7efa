public class ReceiveDataLevelRewardProperty : ViReceiveDataNode
{
}
