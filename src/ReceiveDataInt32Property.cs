public class ReceiveDataInt32Property : ViReceiveDataNode
{
}
