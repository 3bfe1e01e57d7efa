using System;

public class ReceiveDataMarketShopItemProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt32 AlreadyBuy;
    public ViReceiveDataUInt32 RandomIndex;
    public ViReceiveDataUInt32 TemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator MarketShopItemProperty(ReceiveDataMarketShopItemProperty node)
    {
        MarketShopItemProperty value = new MarketShopItemProperty();
        value.AlreadyBuy = (UInt32)node.AlreadyBuy.Value;
        value.RandomIndex = (UInt32)node.RandomIndex.Value;
        value.TemplateID = (UInt32)node.TemplateID.Value;
        return value;
    }
}
