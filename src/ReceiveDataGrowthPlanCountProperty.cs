/// <summary>
/// Received growth plan count node with one Int32 state value.
/// </summary>
public class ReceiveDataGrowthPlanCountProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 PlanCountState;
}
