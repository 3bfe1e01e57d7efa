public class ReceiveDataBaseBattleProperty : ViReceiveDataNode
{
}
