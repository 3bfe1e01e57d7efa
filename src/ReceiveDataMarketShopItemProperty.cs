/*
 * Holds a received market shop entry and converts it into a plain MarketShopItemProperty, copying
 * the bought value, random index and template id unchanged.
 */
using System;

public class ReceiveDataMarketShopItemProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 AlreadyBuy;
    public ViReceiveDataInt32 RandomIndex;
    public ViReceiveDataUInt32 TemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator MarketShopItemProperty(ReceiveDataMarketShopItemProperty node)
    {
        // A fresh object on each call, so the copy does not follow later node updates.
        MarketShopItemProperty value = new MarketShopItemProperty();
        value.AlreadyBuy = node.AlreadyBuy.Value;
        value.RandomIndex = node.RandomIndex.Value;
        value.TemplateID = node.TemplateID.Value;
        return value;
    }
}
