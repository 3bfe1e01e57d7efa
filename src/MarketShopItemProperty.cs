public class MarketShopItemProperty
{
}
