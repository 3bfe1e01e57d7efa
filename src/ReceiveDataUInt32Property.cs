public class ReceiveDataUInt32Property : ViReceiveDataNode
{
}
