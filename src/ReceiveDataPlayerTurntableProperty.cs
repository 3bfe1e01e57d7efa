public class ReceiveDataPlayerTurntableProperty : ViReceiveDataNode
{
}
