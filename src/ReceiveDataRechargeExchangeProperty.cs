/// <summary>
/// Received recharge exchange node holding the Int32 ExchangeTime value.
/// </summary>
public class ReceiveDataRechargeExchangeProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 ExchangeTime;
}
