public class ReceiveDataMarketShopItemProperty : ViReceiveDataNode
{
}
