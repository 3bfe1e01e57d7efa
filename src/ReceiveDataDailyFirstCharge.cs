public class ReceiveDataDailyFirstCharge : ViReceiveDataNode
{
}
