public class ReceiveDataBlackShopItemProperty : ViReceiveDataNode
{
}
