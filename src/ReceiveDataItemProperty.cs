public class ReceiveDataItemProperty : ViReceiveDataNode
{
}
