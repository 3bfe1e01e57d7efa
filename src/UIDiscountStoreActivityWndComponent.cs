using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel of the discount store activity window, with three tabs: time-limited discounts
/// ("Tabs/Tab0"), recharge favours ("Tabs/Tab1") and general welfare ("Tabs/Tab2"). Each tab has a
/// "RedDot" child that follows the window's checks; the panel listens to the player's shop data
/// to keep them right. The discount tab lists the player's offers (RechargeShopItemList) in DiscountPanel's rows
/// (DiscountStoreItem), each with its index in the list, which buys it. The general welfare tab lists the
/// RechargeTotalBuyRewardStruct steps (the purchases each needs is its ID; row 0 skipped as the tab's red dot does) in
/// GeneralWelfarePanel's rows (DiscountGeneralWelfareItem) once the server's purchase count has come back. The
/// recharge favours tab has no content code in the tree.
/// </summary>
public class UIDiscountStoreActivityWndComponent : BaseWinPanel
{
    /// <summary>
    /// One discounted offer and its index in the player's shop list (the index buys it).
    /// </summary>
    public class TimeLimitDiscountItem
    {
        public uint theIndex;
        public MarketShopItemProperty theProperty;
    }

    /// <summary>
    /// One general welfare step: the total number of purchases it needs and its reward row.
    /// </summary>
    public class GeneraWelfareProperty
    {
        public int number;
        public int rewardId;
    }

    public UIDragPanelOptimise DiscountPanel;
    private List<TimeLimitDiscountItem> _discountItems = new List<TimeLimitDiscountItem>();
    public UIDragPanelOptimise GeneralWelfarePanel;
    private List<GeneraWelfareProperty> _welfareItems = new List<GeneraWelfareProperty>();

    private ViCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _itemListCallback = new ViCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    private ViCallback<ViStreamUInt32, ReceiveDataInt8Property> _rewardListCallback = new ViCallback<ViStreamUInt32, ReceiveDataInt8Property>();
    private ViAsynCallback<ViReceiveDataNode, object> _nowShopIDCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddEventListener()
    {
        base.AddEventListener();
        RechargeShopItemListBindEventListener();
        RechargeShopRewardListBindEventListener();
        NowRechargeShopIDBindEventListener();
        RefreshTabsRedDot();
        RefreshDiscountItems();
        UIEventListener.Get(transform.Find("Tabs/Tab0").gameObject).onClick = go => _ShowTab(false);
        UIEventListener.Get(transform.Find("Tabs/Tab2").gameObject).onClick = go => _ShowTab(true);
    }

    private void _ShowTab(bool welfare)
    {
        DiscountPanel.gameObject.SetActive(!welfare);
        GeneralWelfarePanel.gameObject.SetActive(welfare);
        if (welfare)
        {
            AllWndInstance.Instance.DiscountStoreWndInstance.SetBuyCountRequestEndDele(RefreshGeneralWelfareItems);
            AllWndInstance.Instance.DiscountStoreWndInstance.RequestTotalRechargeBuyChount();
        }
    }

    public void RefreshGeneralWelfareItems()
    {
        _welfareItems.Clear();
        List<RechargeTotalBuyRewardStruct> rows = ViSealedDB<RechargeTotalBuyRewardStruct>.Datas;
        for (int i = 1; i < rows.Count; i++)
        {
            _welfareItems.Add(new GeneraWelfareProperty { number = rows[i].ID, rewardId = rows[i].RewardItem.Value });
        }
        GeneralWelfarePanel.Begin(_welfareItems, _OnWelfareItemRefresh);
    }

    private void _OnWelfareItemRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        DiscountGeneralWelfareItem item = go.GetComponent<DiscountGeneralWelfareItem>();
        item.InitDragPanel(dragPanel);
        item.RefreshData((GeneraWelfareProperty)dataElement);
    }

    public void RefreshDiscountItems()
    {
        _discountItems.Clear();
        foreach (var pair in Player.LocalPlayer.Property.RechargeShopItemList.Array)
        {
            _discountItems.Add(new TimeLimitDiscountItem { theIndex = pair.Key.Value, theProperty = (MarketShopItemProperty)pair.Value.Property });
        }
        DiscountPanel.Begin(_discountItems, _OnDiscountItemRefresh);
    }

    private void _OnDiscountItemRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        DiscountStoreItem item = go.GetComponent<DiscountStoreItem>();
        item.InitDragPanel(dragPanel);
        item.RefreshData((TimeLimitDiscountItem)dataElement);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _itemListCallback.End();
        _rewardListCallback.End();
        _nowShopIDCallback.End();
    }

    public void RechargeShopItemListBindEventListener()
    {
        _itemListCallback.End();
        Player.LocalPlayer.Property.RechargeShopItemList.UpdateArrayCallbackList.Attach(_itemListCallback, _OnItemListChanged);
    }

    public void RechargeShopRewardListBindEventListener()
    {
        _rewardListCallback.End();
        Player.LocalPlayer.Property.RechargeShopRewardList.UpdateArrayCallbackList.Attach(_rewardListCallback, _OnRewardListChanged);
    }

    public void NowRechargeShopIDBindEventListener()
    {
        _nowShopIDCallback.End();
        Player.LocalPlayer.Property.NowRechargeShopID.CallbackList.Attach(_nowShopIDCallback, _OnNowShopIDChanged);
    }

    public void RefreshTabsRedDot()
    {
        UIDiscountStoreActivityWnd wnd = AllWndInstance.Instance.DiscountStoreWndInstance;
        _SetRedDot("Tabs/Tab0/RedDot", wnd.TabDiscountRedDotShow());
        _SetRedDot("Tabs/Tab1/RedDot", wnd.TabRechargeFavorableRedDotShow());
        _SetRedDot("Tabs/Tab2/RedDot", wnd.TabGeneralWelfareRedDotShow());
    }

    private void _OnItemListChanged(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        RefreshTabsRedDot();
        RefreshDiscountItems();
    }

    private void _OnRewardListChanged(uint eventID, ViStreamUInt32 key, ReceiveDataInt8Property node)
    {
        RefreshTabsRedDot();
        if (GeneralWelfarePanel.gameObject.activeSelf)
        {
            RefreshGeneralWelfareItems();
        }
    }

    private void _OnNowShopIDChanged(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        RefreshTabsRedDot();
    }

    private void _SetRedDot(string path, bool show)
    {
        Transform dot = transform.Find(path);
        if (dot != null)
        {
            dot.gameObject.SetActive(show);
        }
    }
}
