public class ReceiveDataRechargeExchangeProperty : ViReceiveDataNode
{
    public ViReceiveDataInt64 ExchangeTime;
}
