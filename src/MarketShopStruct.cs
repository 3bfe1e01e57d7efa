/*
 * Shop records. MarketShopStruct describes one shop slot with its shop type, a refresh condition
 * and up to twenty ShopItemNode offers. Each offer has an item type, id, count, chance,
 * SaleOffRate and two cost item pairs. BlackShopStruct and HotShopStruct are flat single-offer
 * records.
 */
using System;

public class MarketShopStruct : ViSealedData
{
    public class CostNeedNode
    {
        public Int32 ItemID;
        public Int32 ItemCount;
    };

    public class ShopItemNode
    {
        public ViEnum32<GameItemType> BuyItemType;
        public Int32 BuyItemID;
        public Int32 BuyItemCount;
        public Int32 AppearChance;
        public Int32 SaleOffRate;

        /// <summary>
        /// COST_ITEM_COUNT is a static of the enclosing class. The nested class can read it even
        /// though it is private and declared further down.
        /// </summary>
        public ViStaticArray<CostNeedNode> CostNeedNodeList = new ViStaticArray<CostNeedNode>(COST_ITEM_COUNT);
    }

    public ViEnum32<ShopType> MarketShopType;
    public Int32 SlotID;
    public ViEnum32<ShopConditionType> ConditionType;
    public Int32 ConditionValue;	//	刷新触发条件	25s
    public Int32 AddShopValue;	//	    商品增加数量	2s
    private static UInt32 COST_ITEM_COUNT = 2;
    private static UInt32 MAX_ITEM_COUNT = 20;
    public ViStaticArray<ShopItemNode> ShopItemNodeList= new ViStaticArray<ShopItemNode>(MAX_ITEM_COUNT);

};


public class BlackShopStruct : ViSealedData
{

    public ViEnum32<GameItemType> ItemType;
    public Int32 ItemID;
    public Int32 ItemCount;
    private ViEnum32<ItemBuyType> BuyItemType;
    public Int32 ItemOldPrice;
    public Int32 ItemNowPrice;
    public Int32 ItemBuyLimit;
    public Int32 AppareChance;
};

public class HotShopStruct : ViSealedData
{
    public ViEnum32<HotShopType> HotShopType;
    public Int32 FilterType;
    public Int32 BuyItemType;
    public Int32 BuyItemID;
    public Int32 BuyItemCount;
    public Int32 CostItemID;
    public Int32 CostItemCount;
};
