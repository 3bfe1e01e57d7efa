public class ReceiveDataGameUnitBattleProperty : ViReceiveDataNode
{
}
