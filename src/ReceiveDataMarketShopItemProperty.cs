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
        MarketShopItemProperty value = new MarketShopItemProperty();
        value.AlreadyBuy = (Int32)node.AlreadyBuy.Value;
        value.RandomIndex = (Int32)node.RandomIndex.Value;
        value.TemplateID = (UInt32)node.TemplateID.Value;
        return value;
    }
}
