using System;

public class ExchangeActivityItemData
{
    public UInt32 OnExchangeStateChange;
    public UInt32 extraData;
    public UInt32 tabKey;
}
