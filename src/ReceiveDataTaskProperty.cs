public class ReceiveDataTaskProperty : ViReceiveDataNode
{
}
