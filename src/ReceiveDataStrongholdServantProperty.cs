public class ReceiveDataStrongholdServantProperty : ViReceiveDataNode
{
}
