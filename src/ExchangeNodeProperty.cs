using System;

public class ExchangeNodeProperty
{
    public UInt32 GetItem;
    public UInt32 ID;
    public UInt32 NeedItem1;
    public UInt32 NeedItem2;
    public UInt32 Times;
}
