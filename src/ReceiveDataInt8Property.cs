public class ReceiveDataInt8Property : ViReceiveDataNode
{
}
