/*
 * Builds and redraws the guild shop item list from the local player's FactionShopItemList, and
 * shows when the shop next refreshes. Each server update to that list runs a callback that
 * rebuilds the StoreItemProperty list from the whole list and starts a coroutine that sorts it by
 * slot and hands it to the drag panel, which calls OnRefresh for each visible row. The
 * _waitReflesh flag set by an update marks the rows drawn in the next frame for their Reflesh
 * effect, and the coroutine clears it afterwards. Listeners are attached in AddEventListener and
 * must be ended in RemoveEventListener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIUnionShopWndComponent : BaseWinPanel
{
    /// <summary>
    /// Rebuilt from scratch by each _Bind; holds only entries whose item id is non-zero.
    /// </summary>
    private List<StoreItemProperty> _storeItemPropertys = new List<StoreItemProperty>();
    private ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _unionShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();

    /// <summary>
    /// Set when an updated item has AlreadyBuy of 0; rows drawn while it is true also call Reflesh.
    /// Cleared one frame after the list is handed to the drag panel.
    /// </summary>
    private bool _waitReflesh = false;

    //顶部刷新时间显示
    public UIDragPanelOptimise PanelOptimise;
    public UILabel _timeLabel;
    //刷新时间
    /// <summary>
    /// 设置正确的时间文本
    /// </summary>
    private void SetRefreshTime()
    {
        // ServerTime is divided by 100 below, so it is handled as hundredths of a second.
        ulong theServerTime = ViTimerInstance.ServerTime;

        DateTime thelocalDateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // The server seconds are added to the Unix epoch turned into local time, and 28800 seconds
        // (eight hours) are subtracted.
        DateTime newDate = thelocalDateTime.AddSeconds(theServerTime / 100 - 28800);
        // Time of day in hundredths of a second so it compares directly with RefreshTimeSixOclock;
        // e.g. 05:30:00 gives (5*3600 + 30*60) * 100 = 1980000.
        int CurrentHMS = ((newDate.Hour * 3600) + (newDate.Minute * 60) + newDate.Second) * 100;
        // Before the refresh time the label shows that hour today; at or after it, a different
        // text with the hour.
        if (CurrentHMS < ((int)ConstValue.RefreshTimeSixOclock))
        {
            // Dividing by 360000 (3600 seconds times 100) turns the constant into whole hours,
            // e.g. 2160000 / 360000 = 6, shown as "6:00".
            _timeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(106760).Name, ConstValue.RefreshTimeSixOclock / 360000 + ":00");
        }
        else
        {
            // The trailing "[-]" closes the colour markup opened inside the texts.
            _timeLabel.text = ViSealedDB<UITextStruct>.Data(106770).Name + string.Format(_GetTextName(10014), ConstValue.RefreshTimeSixOclock / 360000) +"[-]";
        }
    }

    public override void AddReference()
    {
        // When the controller is already initialised the binding and time text are skipped, so
        // they are not built twice.
        if (_GetController().IsInit)
        {
            return;
        }
        base.AddReference();
        _Bind();
        SetRefreshTime();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();        
        // Every change to an element of FactionShopItemList runs _ArenaShopUpdateCallBack until
        // RemoveEventListener ends the callback.
        Player.LocalPlayer.Property.FactionShopItemList.UpdateArrayCallbackList.Attach(_unionShopUpdateCallBack, _ArenaShopUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _unionShopUpdateCallBack.End();
    }

    private void _ArenaShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        // An item whose AlreadyBuy is 0 marks the next redraw for the Reflesh effect; the whole
        // list is rebuilt on any change.
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    #region 显示
    /// <summary>
    /// 绑定数据
    /// </summary>
    public void _Bind()
    {
        _CreateStoreItemProperty();
        // Stops any earlier addItems run so only the newest list reaches the drag panel.
        StopAllCoroutines();
        StartCoroutine(addItems());
    }

    public void _CreateStoreItemProperty()
    {
        _storeItemPropertys.Clear();
        // Every entry in the player's shop list is converted; entries with item id 0 are dropped
        // inside the overload.
        foreach (KeyValuePair<ViStreamUInt16, ViReceiveDataDictionaryNode<ViStreamUInt16, ReceiveDataMarketShopItemProperty>> item in Player.LocalPlayer.Property.FactionShopItemList.Array)
        {
            MarketShopItemProperty data = (MarketShopItemProperty)item.Value.Property;
            StoreItemProperty storeItemProperty = new StoreItemProperty();
            // Every item is tagged MARKET_SHOP_TYPE_AREAN, whatever its shop.
            _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_AREAN, data);
        }
    }
    private void _CreateStoreItemProperty(ref StoreItemProperty storeItemProperty, ShopType type, MarketShopItemProperty property)
    {
        MarketShopStruct marketShopData = ViSealedDB<MarketShopStruct>.Data(property.TemplateID);
        storeItemProperty.SlotID = (ushort)marketShopData.SlotID;
        storeItemProperty.ShopItemProperty = property;
        storeItemProperty.Type = type;
        storeItemProperty.MarketShopData = marketShopData;
        // RandomIndex from the server picks which template node this slot shows.
        MarketShopStruct.ShopItemNode currentItem = marketShopData.ShopItemNodeList[property.RandomIndex];
        storeItemProperty.ItemType = (ushort)currentItem.BuyItemType.Value;
        storeItemProperty.ItemID = (uint)currentItem.BuyItemID;
        // An item id of 0 ends here without adding the entry, so that slot does not appear in the
        // list.
        if (storeItemProperty.ItemID == 0)
        {
            return;
        }
        storeItemProperty.ItemCount = currentItem.BuyItemCount;

        if (storeItemProperty.CostNeedNodeList == null)
        {
            storeItemProperty.CostNeedNodeList = new List<MarketShopStruct.CostNeedNode>();
        }
        else
        {
            storeItemProperty.CostNeedNodeList.Clear();
        }

        for (int i = 0; i < currentItem.CostNeedNodeList.Length; i++)
        {
            MarketShopStruct.CostNeedNode node = currentItem.CostNeedNodeList[i];
            // Cost entries with a zero item id or a zero count are left out, so only real costs
            // are displayed.
            if (node.ItemID != 0 && node.ItemCount != 0)
                storeItemProperty.CostNeedNodeList.Add(node);
        }

        // BuyState copies AlreadyBuy; hot sale is always off for the guild shop.
        storeItemProperty.BuyState = (sbyte)property.AlreadyBuy;
        storeItemProperty.IsHotSale = 0;
        _storeItemPropertys.Add(storeItemProperty);
        return;
    }

    /// <summary>
    /// 排序
    /// </summary>
    private int SortItems(StoreItemProperty a, StoreItemProperty b)
    {
        int slotIDA = a.SlotID;
        int slotIDB = b.SlotID;

        // Ascending by SlotID; equal slots compare as 0 and List.Sort gives them no fixed order.
        if (slotIDA > slotIDB)
        {
            return 1;
        }
        else if (slotIDA < slotIDB)
        {
            return -1;
        }
        return 0;
    }

    private IEnumerator addItems()
    {
        _storeItemPropertys.Sort(SortItems);
        // Sorts the list in place, then hands it to the drag panel with 3 and the key "UnionShop";
        // OnRefresh fills each visible row.
        PanelOptimise.Begin<StoreItemProperty>(_storeItemPropertys, OnRefresh,
            3, "UnionShop");
        yield return null;
        // Cleared after one frame, so only rows drawn during that frame play Reflesh.
        _waitReflesh = false;
        yield return null;
    }

    private void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        StoreItemProperty data = (StoreItemProperty)dataElement;
        UnionStoreItem item = go.GetComponent<UnionStoreItem>();
        // Each row gets its data on every redraw; Reflesh runs only while a purchase update is
        // pending.
        item.SetData(data); 
        if (_waitReflesh)
        {
            item.Reflesh();
        }
    }

    #endregion
    
    #region 按钮处理
    public void _BackBtnOnClick(GameObject go)
    {
        // Does nothing when there is no controller or parent; otherwise the parent goes back.
        if (_GetController() != null)
        {
            if (_GetController().GetParent() != null)
            {
                _GetController().GetParent().Back();
            }
        }
    }
    #endregion
}
