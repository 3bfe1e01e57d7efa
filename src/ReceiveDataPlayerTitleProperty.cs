public class ReceiveDataPlayerTitleProperty : ViReceiveDataNode
{
}
