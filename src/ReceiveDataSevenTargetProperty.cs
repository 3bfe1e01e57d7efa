public class ReceiveDataSevenTargetProperty : ViReceiveDataNode
{
}
