using System;

public class MarketShopItemProperty
{
    public UInt32 AlreadyBuy;
    public UInt32 RandomIndex;
    public UInt32 TemplateID;
}
