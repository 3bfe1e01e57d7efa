public class ReceiveDataChapterRewardProperty : ViReceiveDataNode
{
}
