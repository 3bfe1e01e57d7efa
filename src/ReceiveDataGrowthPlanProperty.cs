/// <summary>
/// Received growth plan node holding one Int32 receive state.
/// </summary>
public class ReceiveDataGrowthPlanProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ReceiveState;
}
