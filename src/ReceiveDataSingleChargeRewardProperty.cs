/// <summary>
/// The player's state of one single-charge reward, kept in step by the server: how many times it
/// was claimed and how many charges wait to be claimed.
/// </summary>
public class ReceiveDataSingleChargeRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 HadRewardTimes;
    public ViReceiveDataUInt32 CanRewardTimes;
}
