/// <summary>
/// Holds the ShopType enum, whose one member MARKET_SHOP_TYPE_SWORD has value 0.
/// </summary>
public class ShopDefine
{
    public enum ShopType
    {
        MARKET_SHOP_TYPE_SWORD,
    }
}
