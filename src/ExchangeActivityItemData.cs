using System;

public class ExchangeActivityItemData
{
    public Int32 OnExchangeStateChange;
    public Int32 extraData;
    public Int32 tabKey;
}
