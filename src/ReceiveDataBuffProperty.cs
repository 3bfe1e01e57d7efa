public class ReceiveDataBuffProperty : ViReceiveDataNode
{
}
