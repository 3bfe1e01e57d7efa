public class ReceiveDataChapterRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 EliteRewardMask;
    public ViReceiveDataUInt32 NomalRewardMask;
}
