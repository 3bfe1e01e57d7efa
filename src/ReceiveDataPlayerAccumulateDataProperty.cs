public class ReceiveDataPlayerAccumulateDataProperty : ViReceiveDataNode
{
}
