public class ReceiveDataEliteSpaceProperty : ViReceiveDataNode
{
}
