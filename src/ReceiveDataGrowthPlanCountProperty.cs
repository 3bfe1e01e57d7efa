public class ReceiveDataGrowthPlanCountProperty : ViReceiveDataNode
{
}
