public class ReceiveDataDropItemProperty : ViReceiveDataNode
{
}
