public class ReceiveDataFairyMaidenProperty : ViReceiveDataNode
{
}
