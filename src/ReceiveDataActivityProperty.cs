public class ReceiveDataActivityProperty : ViReceiveDataNode
{
}
