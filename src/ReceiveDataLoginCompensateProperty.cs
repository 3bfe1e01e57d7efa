public class ReceiveDataLoginCompensateProperty : ViReceiveDataNode
{
}
