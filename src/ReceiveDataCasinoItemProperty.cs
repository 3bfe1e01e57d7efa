public class ReceiveDataCasinoItemProperty : ViReceiveDataNode
{
}
