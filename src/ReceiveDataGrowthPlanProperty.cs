public class ReceiveDataGrowthPlanProperty : ViReceiveDataNode
{
}
