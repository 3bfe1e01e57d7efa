public class ReceiveDataGrowthPlanProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 ReceiveState;
}
