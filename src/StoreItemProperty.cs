/*
 * Groups one shop slot's data, with its market row, item and count, buy and hot-sale flags, shop
 * type and cost list.
 */
using System;
using System.Collections.Generic;

// 商城物品属性
public struct StoreItemProperty
{
    public MarketShopStruct MarketShopData;
    public MarketShopItemProperty ShopItemProperty;
    public UInt16 SlotID;
    public UInt16 ItemType;
    public UInt32 ItemID;
    public int ItemCount;
    public sbyte BuyState;
    public byte IsHotSale;
    public ShopType Type;
    public List<MarketShopStruct.CostNeedNode> CostNeedNodeList;
};
