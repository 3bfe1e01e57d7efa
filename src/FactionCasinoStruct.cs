/// <summary>
/// Holds a CostMoney price and up to eight casino entries, each an AppareChance, a MarketShopStruct
/// key and an IsShopBest integer.
/// </summary>
public class FactionCasinoStruct : ViSealedData
{
    public class CasinoItemNode
    {
        public int AppareChance;
        public ViForeignKey32<MarketShopStruct> MarketShopID;
        public int IsShopBest;
    }

    private static readonly uint CASINO_ITEM_MAX = 8;

    public int CostMoney;

    public ViStaticArray<CasinoItemNode> CasinoItemNodeList = new ViStaticArray<CasinoItemNode>(CASINO_ITEM_MAX);
}
