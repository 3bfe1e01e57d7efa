public class ReceiveDataEmaiProperty : ViReceiveDataNode
{
}
