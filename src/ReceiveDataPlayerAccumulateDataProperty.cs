public class ReceiveDataPlayerAccumulateDataProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 TotalAccumulateValue;
}
