public class ReceiveDataGrowthPlanCountProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 PlanCountState;
}
