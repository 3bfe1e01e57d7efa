/// <summary>
/// Received craft battle state: current enemy index and stars left.
/// </summary>
public class ReceiveDataCraftBattleProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 EnemyIndex;
    public ViReceiveDataInt32 LeftStarCount;
}
