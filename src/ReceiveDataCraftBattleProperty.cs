public class ReceiveDataCraftBattleProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 EnemyIndex;
    public ViReceiveDataUInt32 LeftStarCount;
}
