/// <summary>
/// Received chapter rewards as two Int32 masks, elite and normal.
/// </summary>
public class ReceiveDataChapterRewardProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 EliteRewardMask;
    public ViReceiveDataInt32 NomalRewardMask;
}
