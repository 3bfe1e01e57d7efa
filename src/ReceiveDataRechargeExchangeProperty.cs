public class ReceiveDataRechargeExchangeProperty : ViReceiveDataNode
{
}
