public class ReceiveDataUInt8Property : ViReceiveDataNode
{
}
