/*
 * Data record of AlreadyBuy, RandomIndex and TemplateID.
 */
using System;

public class MarketShopItemProperty
{
    public Int32 AlreadyBuy;
    public Int32 RandomIndex;
    public UInt32 TemplateID;
}
