public class ReceiveDataCraftBattleProperty : ViReceiveDataNode
{
}
