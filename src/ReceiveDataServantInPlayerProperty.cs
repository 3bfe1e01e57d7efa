public class ReceiveDataServantInPlayerProperty : ViReceiveDataNode
{
}
