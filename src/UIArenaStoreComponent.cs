/*
 * Drives a tabbed shop window that shows the local player's items for one of nine shop types at a
 * time and lets the player pay to refresh that shop. Picking a tab checks that the shop is
 * unlocked, stores the type in _CurStoreTypeEnum, updates the currency bar and calls _Bind. _Bind
 * rebuilds _storeItemPropertys from the player's matching shop list, sorts it and hands it to the
 * scrolling panel through the addItems coroutine. Server updates to any of the nine shop lists
 * arrive through callbacks attached in AddEventListener, and each one rebinds the selected shop.
 * The refresh button checks a per-shop operation count against a VIP cap, prices the refresh, asks
 * for confirmation and then sends the request for the confirmed shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIArenaStoreComponent : BaseWinPanel {

    /// <summary>
    /// Scrolling list that builds one item widget per entry of _storeItemPropertys; it also
    /// remembers its last ID and scroll value, which addItems uses to keep the scroll position when
    /// the same shop is rebound.
    /// </summary>
    UIDragPanelOptimise PanelOptimise;
    /// <summary>
    /// The selected shop. SetRefreshTime, _RefreshBtnOnClick, _Bind, _CreateStoreItemProperty,
    /// SortItems, addItems and SetAssetView all branch on it, so it must be set before any of them
    /// run for a new tab.
    /// </summary>
    private ShopType _CurStoreTypeEnum;
    private UILabel _timeLabel;
    private GameObject _refreshBtn;
    UITabContainerComponent _tabContainerComponent;
    private UILabel LabelTitle;

    /// <summary>
    /// Item components gathered in OnRefresh as the panel fills its rows.
    /// </summary>
    private List<ArenaStoreItem> _itemList = new List<ArenaStoreItem>();
    /// <summary>
    /// Display records for the selected shop; cleared and refilled by _CreateStoreItemProperty on
    /// every _Bind, then sorted in addItems.
    /// </summary>
    private List<StoreItemProperty> _storeItemPropertys = new List<StoreItemProperty>();

    /// <summary>
    /// One subscription handle per player shop list; AddEventListener attaches each to its list's
    /// update event and RemoveEventListener calls End on all nine.
    /// </summary>
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _arenaShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _marketShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _craftShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _SWORDShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _WUDAOShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _heroShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _bossShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _factionShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();
    ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty> _roundShopUpdateCallBack = new ViAsynCallback<ViStreamUInt16, ReceiveDataMarketShopItemProperty>();

    /// <summary>
    /// Set by an update callback when the changed entry is not yet bought, so rows filled by
    /// OnRefresh during the next rebuild also call Reflesh; addItems clears it one frame after
    /// starting the panel.
    /// </summary>
    private bool _waitReflesh;

    public override void Show(){
        // The currency bar is refreshed on every show, using whatever shop type is currently
        // selected.
        base.Show();
        SetAssetView();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Child lookups and tab setup run only once: when the controller already reports IsInit, the
    /// method returns before looking anything up.
    /// </summary>
    public override void AddReference()
    {
        if (_GetController() != null && _GetController().IsInit) return;
        base.AddReference();
        _refreshBtn = transform.Find("Board/RefreshBtn").gameObject;
        PanelOptimise = transform.Find("Board/PanelOptimise").GetComponent<UIDragPanelOptimise>();
        _timeLabel = transform.Find("Board/TimeLabel").GetComponent<UILabel>();
		LabelTitle = transform.Find("BG/P_UIPanel/Container/LabelTitle").GetComponent<UILabel>();
		
        // Builds the tabs last, after every child reference it depends on has been resolved.
        _InitTabContainer();
    }

    /// <summary>
    /// Writes the next shop reset time into _timeLabel. The code treats ServerTime as hundredths of
    /// a second: dividing by 100 gives seconds since 1970, which are added to a local-time epoch
    /// after taking off 28800 seconds. The time of day is then scaled back to hundredths of a
    /// second, so it compares directly with the configured reset values, and dividing a reset value
    /// by 360000 (3600 × 100) yields its hour.
    /// </summary>
    private void SetRefreshTime()
    {
        ulong unixTimestampMS = ViTimerInstance.ServerTime;
        System.DateTime dateTimeStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.DateTime currentDate = dateTimeStart.AddSeconds((unixTimestampMS / 100) - 28800);
        // Example: 14:30:15 gives (14 × 3600 + 30 × 60 + 15) × 100 = 5221500.
        int currentTime = (currentDate.Hour * 3600 + currentDate.Minute * 60 + currentDate.Second) * 100;
        // The normal shop reads four ascending reset times from MarketShopResetTimeList and shows
        // the first one the current time has not yet reached. For example, with resets of 4320000
        // and 6480000 and a current value of 5221500, the second branch below applies and the
        // label reads "18:00".
        if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_NORMAL)
        {
            if (currentTime < ConstValue.MarketShopResetTimeList.Value[0])  
            {
                _timeLabel.text = ConstValue.MarketShopResetTimeList.Value[0] / 360000 + ":00";
            }
            else if (currentTime >= ConstValue.MarketShopResetTimeList.Value[0] && currentTime < ConstValue.MarketShopResetTimeList.Value[1])
            {
                _timeLabel.text = ConstValue.MarketShopResetTimeList.Value[1] / 360000 + ":00";
            }
            else if (currentTime >= ConstValue.MarketShopResetTimeList.Value[1] && currentTime < ConstValue.MarketShopResetTimeList.Value[2])
            {
                _timeLabel.text = ConstValue.MarketShopResetTimeList.Value[2] / 360000 + ":00";
            }
            else if (currentTime >= ConstValue.MarketShopResetTimeList.Value[2] && currentTime < ConstValue.MarketShopResetTimeList.Value[3])  
            {
                _timeLabel.text = ConstValue.MarketShopResetTimeList.Value[3] / 360000 + ":00";
            }
            else if (currentTime >= ConstValue.MarketShopResetTimeList.Value[3])
            {
                _timeLabel.text = string.Format(_GetTextName(10014), ConstValue.MarketShopResetTimeList.Value[0] / 360000);
            }
        }
        else
        {
            // Every other shop type has a single reset at RefreshTimeSixOclock: before it, its
            // hour is shown as "H:00"; from it onward, the hour goes into text 10014.
            if (currentTime < ConstValue.RefreshTimeSixOclock)
            {
                _timeLabel.text = ConstValue.RefreshTimeSixOclock / 360000 + ":00";
            }
            else
            {
                _timeLabel.text = string.Format(_GetTextName(10014), ConstValue.RefreshTimeSixOclock / 360000);
            }
        }
    }

    /// <summary>
    /// Wires the refresh button, then subscribes to all nine shop lists, not just the selected one.
    /// Each handler calls _Bind, which always rebuilds the currently selected shop.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_refreshBtn).onClick = _RefreshBtnOnClick;

        Player.LocalPlayer.Property.ArenaShopItemList.UpdateArrayCallbackList.Attach(_arenaShopUpdateCallBack, _ArenaShopUpdateCallBack);
        Player.LocalPlayer.Property.NormalShopItemList.UpdateArrayCallbackList.Attach(_marketShopUpdateCallBack, _MarketShopUpdateCallBack);
        Player.LocalPlayer.Property.CraftShopItemList.UpdateArrayCallbackList.Attach(_craftShopUpdateCallBack, CRAFTShopUpdateCallBack);
        Player.LocalPlayer.Property.SwordShopItemList.UpdateArrayCallbackList.Attach(_SWORDShopUpdateCallBack, SWORDShopUpdateCallBack);
        Player.LocalPlayer.Property.WudaoShopItemList.UpdateArrayCallbackList.Attach(_WUDAOShopUpdateCallBack, WUDAOShopUpdateCallBack);
        Player.LocalPlayer.Property.HeroShopItemList.UpdateArrayCallbackList.Attach(_heroShopUpdateCallBack, _HeroShopUpdateCallBack);
        Player.LocalPlayer.Property.BossShopItemList.UpdateArrayCallbackList.Attach(_bossShopUpdateCallBack, _BossShopUpdateCallBack);
        Player.LocalPlayer.Property.FactionShopItemList.UpdateArrayCallbackList.Attach(_factionShopUpdateCallBack, _FactionShopUpdateCallBack);
        Player.LocalPlayer.Property.RoundFightShopItemList.UpdateArrayCallbackList.Attach(_roundShopUpdateCallBack, _RoundShopUpdateCallBack);
    }

    /// <summary>
    /// Calls End on all nine handles that AddEventListener attached, so no list update can call
    /// _Bind once listeners have been removed.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _arenaShopUpdateCallBack.End();
        _craftShopUpdateCallBack.End();
        _marketShopUpdateCallBack.End();
        _SWORDShopUpdateCallBack.End();
        _WUDAOShopUpdateCallBack.End();
        _heroShopUpdateCallBack.End();
        _bossShopUpdateCallBack.End();
        _factionShopUpdateCallBack.End();
        _roundShopUpdateCallBack.End();
    }

    /// <summary>
    /// Goes back through the parent of this window's controller.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Maps a shop type to its level-limit type and asks the main window whether that function is
    /// open; isNotice is passed through so the caller controls whether a notice is shown. Types
    /// with no case here, such as MARKET_SHOP_TYPE_FACTION_CASINO, are checked against
    /// LIMIT_TYPE_ARENA.
    /// </summary>
    bool IsCheckOpen(ShopType type, bool isNotice = true)
    {
        LevelLimitType limitType = LevelLimitType.LIMIT_TYPE_ARENA;
        switch (type)
        {
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                limitType = LevelLimitType.LIMIT_TYPE_ARENA;
                break;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                limitType = LevelLimitType.LIMIT_TYPE_CRAFT_BATTLE;
                break;
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                limitType = LevelLimitType.LIMIT_TYPE_CECRECT_SHOP;
                break;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                limitType = LevelLimitType.LIMIT_TYPE_HERO_WORLD;
                break;
            case ShopType.MARKET_SHOP_TYPE_WUDAO:
                limitType = LevelLimitType.LIMIT_TYPE_WUDAO_FIGHT;
                break;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                limitType = LevelLimitType.LIMIT_TYPE_HERO_SHOP;
                break;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                limitType = LevelLimitType.LIMIT_TYPE_BOSS_SHOP;
                break;
            case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
                limitType = LevelLimitType.LIMIT_TYPE_ROUND_FIGHT_SHOP;
                break;
            case ShopType.MARKET_SHOP_TYPE_FACTION_SHOP:
                limitType = LevelLimitType.LIMIT_TYPE_FACTION_SHOP;
                break;
        }
        return AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(limitType, isNotice);
    }

    /// <summary>
    /// Returns the hero-shop refresh cap from the VIP row looked up by vipLevel; used only by the
    /// hero-shop branch of _RefreshBtnOnClick to compare VIP levels.
    /// </summary>
    int GetMaxBuyCount(int vipLevel)
    {
        VipRewardStruct data = ViSealedDB<VipRewardStruct>.Data(vipLevel);
        int count = data.HeroShopRefreshMax;

        return count;
    }

    /// <summary>
    /// Prices a refresh for the selected shop. Each branch reads how many refreshes have been used
    /// from OperationCountList under that shop's key (a missing entry counts as 0), compares it
    /// with the shop's cap in the player's VIP row, and if under the cap takes the cost from
    /// BuyCostItemStruct(count), so the price can rise with each refresh. At or over the cap, text
    /// 904 is shown and the method returns.
    /// </summary>
    private void _RefreshBtnOnClick(GameObject go)
    {
        int cost = 0;
        int vipLv = (int)Player.LocalPlayer.Property.VIPLevel;

        // Indexes Datas by the VIP level, unlike GetMaxBuyCount, which looks up a row through
        // Data(vipLevel).
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Datas[vipLv];

        if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_AREAN)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(8, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.ArenaShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.ArenaShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_CRAFT)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(9, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.CrafShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.CrafShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_NORMAL)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(7, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.NormalShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.NormalShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_SWORD)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(10, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.SwordShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.SwordShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_WUDAO)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(11, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.WudaoShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.WudaoShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_HERO)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(12, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.HeroShopRefreshMax;
            // At the hero-shop cap, the method looks for an upgrade instead of only blocking: it
            // scans the VIP rows for the first one with a higher ID than the player's level and a
            // larger hero-shop cap. For example, at level 3 with cap 5, the first row above 3 with
            // a cap over 5 is offered in the VIP tip; if there is none, the usual 904 notice is
            // shown.
            if (count >= vipMaxBuy)
            {
                int buyVipLv = -1;
                int currentMaxCount = GetMaxBuyCount((int)Player.LocalPlayer.Property.VIPLevel);

                // The scan stops at the first qualifying row, so it relies on Datas being in
                // ascending ID order to offer the lowest such level.
                foreach (VipRewardStruct item in ViSealedDB<VipRewardStruct>.Datas)
                {
                    int vipLvCount = GetMaxBuyCount(item.ID);

                    if (item.ID > (int)Player.LocalPlayer.Property.VIPLevel && vipLvCount > currentMaxCount)
                    {
                        buyVipLv = item.ID;
                        break;
                    }
                }

                if (buyVipLv == -1)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                    return;
                }
                else
                {
                    AllWndInstance.Instance.ArenaStoreWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, buyVipLv, 0);
                }

                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.HeroShopRefreshCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_BOSS)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(22, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.BossShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.RefreshBossShopCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(24, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.RoundFightShopRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.RefreshBossShopCost;
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_FACTION_SHOP)
        {
            int count = 0;
            ReceiveDataInt32Property curCount;
            Player.LocalPlayer.Property.OperationCountList.TryGetValue(23, out curCount);
            if (curCount != null) count = curCount.Value;
            int vipMaxBuy = vipData.FactionCasinoRefreshMax;
            if (count >= vipMaxBuy)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(904));
                return;
            }
            CostItemStruct costBase = LocalPlayerControler.Instance.BuyCostItemStruct(count);
            cost = costBase.RefreshBossShopCost;
        }

        // A refresh is only ever requested through this confirmation dialog, so a cost of 0,
        // including any shop type with no branch above, does nothing when clicked.
        if (cost>0)
        {
            // The shop type and cost are captured now and handed back to OnConfirmCallBack, so the
            // confirmation acts on the shop that was priced even if the tab changes while the
            // dialog is open.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            arrayList.Add(_CurStoreTypeEnum);
            arrayList.Add(cost);
            _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), string.Format(ViSealedDB<UITextStruct>.Data(20082).Name, cost), 3, OnConfirmCallBack, arrayList);
        }
    }

    /// <summary>
    /// Handles the alert's answer; only action 1 proceeds. The boxed values are unboxed back to
    /// ShopType and int, the same types added in _RefreshBtnOnClick, so changing what is packed
    /// there must be matched here.
    /// </summary>
    private void OnConfirmCallBack(int action, System.Collections.ArrayList callBackData = null)
    {
        if (action == 1)
        {
            ShopType shopType = (ShopType)callBackData[0];
            int cost = (int)callBackData[1];

            // Too little YuanBao opens the gold tip for VIP level + 1 with the shortfall instead
            // of sending the request; for example, a cost of 50 with 30 held passes 20.
            if (Player.LocalPlayer.Property.YuanBao.Value < cost)
            {
                int vipLv = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                AllWndInstance.Instance.ArenaStoreWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);

                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLv, cost - (int)Player.LocalPlayer.Property.YuanBao.Value);
                return;
            }
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[10], 150, 1);
            // Sends the refresh request for the captured shop type. The list is not rebuilt here;
            // the rebuild happens when the server update reaches the matching callback and _Bind.
            if (shopType == ShopType.MARKET_SHOP_TYPE_AREAN)
            {
                PlayerCellInvoker.RefreshArenaShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_NORMAL)
            {
                PlayerCellInvoker.RefreshNormalShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_SWORD)
            {
                PlayerCellInvoker.RefreshSwordShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_WUDAO)
            {
                PlayerCellInvoker.RefreshWudaoShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_CRAFT)
            {
                PlayerCellInvoker.RefreshCraftShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_HERO)
            {
                PlayerCellInvoker.RefreshHeroShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_BOSS)
            {
                PlayerCellInvoker.RefreshBossShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_FACTION_SHOP)
            {
                PlayerCellInvoker.RefreshFactionShop(Player.LocalPlayer);
            }
            else if (shopType == ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT)
            {
                PlayerCellInvoker.RefreshRoundFightShop(Player.LocalPlayer);
            }
        }
    }

    /// <summary>
    /// Rebuilds the view of the selected shop: fills _storeItemPropertys, restarts the coroutine
    /// that sorts it and loads the panel, shows the refresh button only when that shop's switch
    /// constant is above 0, and updates the reset label.
    /// </summary>
    public void _Bind()
    {
        _CreateStoreItemProperty();
        // Stops any addItems still running from an earlier bind so two runs cannot load the panel
        // or clear _waitReflesh out of order.
        StopAllCoroutines();
        StartCoroutine(addItems());
        if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_AREAN)
        {
            _refreshBtn.SetActive(ConstValue.ArenaShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_NORMAL)
        {
            _refreshBtn.SetActive(ConstValue.NormalShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_SWORD)
        {
            _refreshBtn.SetActive(ConstValue.SwordShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_WUDAO)
        {
            _refreshBtn.SetActive(ConstValue.WudaoShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_CRAFT)
        {
            _refreshBtn.SetActive(ConstValue.CrafShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_HERO)
        {
            _refreshBtn.SetActive(ConstValue.HeroShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_BOSS)
        {
            _refreshBtn.SetActive(ConstValue.BossShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_FACTION_SHOP)
        {
            _refreshBtn.SetActive(ConstValue.FactionShopSwitch.Value > 0);
        }
        else if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT)
        {
            _refreshBtn.SetActive(ConstValue.RoundShopSwitch.Value > 0);
        }
        else
        {
            _refreshBtn.SetActive(false);
        }
        SetRefreshTime();
    }

    /// <summary>
    /// Tab caption for a shop type, read from the UI text table; a type with no case gets an empty
    /// string.
    /// </summary>
    private string _GetTabTitle(ShopType shopType)
    {
        switch (shopType)
        {
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                return ViSealedDB<UITextStruct>.Data(352).Name;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                return ViSealedDB<UITextStruct>.Data(353).Name;
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                return ViSealedDB<UITextStruct>.Data(358).Name;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                return ViSealedDB<UITextStruct>.Data(379).Name;
            case ShopType.MARKET_SHOP_TYPE_WUDAO:
                return ViSealedDB<UITextStruct>.Data(378).Name;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                return ViSealedDB<UITextStruct>.Data(377).Name;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                return ViSealedDB<UITextStruct>.Data(3023).Name;
            case ShopType.MARKET_SHOP_TYPE_FACTION_SHOP:
                return ViSealedDB<UITextStruct>.Data(3090).Name;
            case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
                return ViSealedDB<UITextStruct>.Data(3091).Name;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Clears the list, then builds a display record for every entry of the player list that
    /// matches the selected shop. A type with no case leaves the list empty, so the panel shows no
    /// items.
    /// </summary>
    private void _CreateStoreItemProperty()
    {
        _storeItemPropertys.Clear();
        switch (_CurStoreTypeEnum)
        {
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                foreach (var data in Player.LocalPlayer.Property.ArenaShopItemList.Array)
                {
                    // Each entry's Property is cast to MarketShopItemProperty; a property of any
                    // other type would throw here.
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_AREAN, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                foreach (var data in Player.LocalPlayer.Property.NormalShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_NORMAL, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                foreach (var data in Player.LocalPlayer.Property.SwordShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_SWORD, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_WUDAO:
                foreach (var data in Player.LocalPlayer.Property.WudaoShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_WUDAO, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                foreach (var data in Player.LocalPlayer.Property.CraftShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_CRAFT, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                foreach (var data in Player.LocalPlayer.Property.HeroShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_HERO, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                foreach (var data in Player.LocalPlayer.Property.BossShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_BOSS, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_FACTION_SHOP:
                foreach (var data in Player.LocalPlayer.Property.FactionShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_FACTION_SHOP, property);
                }
                break;
            case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
                foreach (var data in Player.LocalPlayer.Property.RoundFightShopItemList.Array)
                {
                    MarketShopItemProperty property = (MarketShopItemProperty)data.Value.Property;
                    StoreItemProperty storeItemProperty = new StoreItemProperty();
                    _CreateStoreItemProperty(ref storeItemProperty, ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT, property);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fills one display record from a shop entry and adds it to _storeItemPropertys. The entry's
    /// TemplateID selects a MarketShopStruct row, and its RandomIndex picks which item node of that
    /// row was rolled. The ref parameter is always a fresh record from the caller, so
    /// CostNeedNodeList starts null and the new-list branch runs.
    /// </summary>
    private void _CreateStoreItemProperty(ref StoreItemProperty storeItemProperty,ShopType type, MarketShopItemProperty property)
    {
        MarketShopStruct data = ViSealedDB<MarketShopStruct>.Data(property.TemplateID);
        storeItemProperty.SlotID = (ushort)data.SlotID;
        storeItemProperty.ShopItemProperty = property;
        storeItemProperty.Type = type;
        storeItemProperty.MarketShopData = data;
        MarketShopStruct.ShopItemNode node = data.ShopItemNodeList[property.RandomIndex];
        storeItemProperty.ItemType = (ushort)node.BuyItemType.Value;
        storeItemProperty.ItemID = (uint)node.BuyItemID;
        // A node whose item ID is 0 returns before the record is added, so that slot is left out
        // of the shop entirely.
        if (storeItemProperty.ItemID == 0)
        {
            return;
        }
        storeItemProperty.ItemCount = node.BuyItemCount;
        if (storeItemProperty.CostNeedNodeList == null)
        {
            storeItemProperty.CostNeedNodeList = new List<MarketShopStruct.CostNeedNode>();
        }
        else
        {
            storeItemProperty.CostNeedNodeList.Clear();
        }
        for (int costIndex = 0; costIndex < node.CostNeedNodeList.Length; costIndex++)
        {
            MarketShopStruct.CostNeedNode costNode = node.CostNeedNodeList[costIndex];
            // Cost entries with a zero item ID or zero count are dropped; for example, nodes (5,
            // 100), (0, 0), (7, 0) leave only (5, 100).
            if (costNode.ItemID == 0 || costNode.ItemCount == 0)
            {
                continue;
            }
            storeItemProperty.CostNeedNodeList.Add(costNode);
        }
        // BuyState copies the entry's AlreadyBuy value; IsHotSale is always 0 for records built
        // here.
        storeItemProperty.BuyState = (sbyte)property.AlreadyBuy;
        storeItemProperty.IsHotSale = 0;
        _storeItemPropertys.Add(storeItemProperty);
    }

    /// <summary>
    /// Orders records by ascending SlotID. In the hero shop, an item whose compose ID matches a
    /// servant the player already has gets 100 taken off its key, which moves it ahead of items the
    /// player lacks as long as slot IDs differ by less than 100. For example, an owned item in slot
    /// 5 sorts as -95, ahead of an unowned item in slot 2.
    /// </summary>
    private int SortItems(StoreItemProperty a, StoreItemProperty b)
    {
        int indexA = a.SlotID;
        int indexB = b.SlotID;

        if (_CurStoreTypeEnum == ShopType.MARKET_SHOP_TYPE_HERO)
        {
            ItemStruct itemA = ViSealedDB<ItemStruct>.Data(a.ItemID);
            if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(itemA.m_ComposeID) != null)
            {
                indexA -= 100;
            }

            ItemStruct itemB = ViSealedDB<ItemStruct>.Data(b.ItemID);
            if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(itemB.m_ComposeID) != null)
            {
                indexB -= 100;
            }
        }

        if (indexA > indexB)
        {
            return 1;
        }
        else if (indexA < indexB)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Sorts the records and starts the panel, keyed by the shop type's name: the panel's saved
    /// scroll value is reused only when its ID already equals that name, so rebinding the same shop
    /// keeps the position and switching shops starts at 0.
    /// </summary>
    IEnumerator addItems()
    {
        _storeItemPropertys.Sort(SortItems);
        PanelOptimise.Begin(_storeItemPropertys, OnRefresh,3, _CurStoreTypeEnum.ToString(), PanelOptimise.ID == _CurStoreTypeEnum.ToString() ? PanelOptimise.ScrollValue : 0,null,null,null,true);

        // Waits one frame before clearing _waitReflesh, so rows filled when the panel starts still
        // see the flag an update callback set.
        yield return null;

        _waitReflesh = false;

        yield return null;
    }

    /// <summary>
    /// Row callback from the panel: binds the record to the row's ArenaStoreItem, keeps the
    /// component in _itemList and, while _waitReflesh is set, also calls Reflesh on it.
    /// </summary>
    private void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        StoreItemProperty sip = (StoreItemProperty)dataElement;

        ArenaStoreItem store = go.GetComponent<ArenaStoreItem>();
        store.SetData(sip, dragPanel);

        _itemList.Add(store);

        if (_waitReflesh)
        {
            store.Reflesh();
        }
    }

    /// <summary>
    /// Arena list update; the eight handlers below follow the same pattern for their own lists. An
    /// entry whose AlreadyBuy is 0 sets _waitReflesh before the rebuild, and each handler then
    /// rebinds the selected shop whatever list changed.
    /// </summary>
    void _ArenaShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void _MarketShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void CRAFTShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void SWORDShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void WUDAOShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void _HeroShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void _BossShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void _FactionShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    void _RoundShopUpdateCallBack(uint eventID, ViStreamUInt16 key, ReceiveDataMarketShopItemProperty node)
    {
        if (node.AlreadyBuy.Value == 0)
        {
            _waitReflesh = true;
        }
        _Bind();
    }

    /// <summary>
    /// Builds the shop tabs once. The default shop type picks a configured list of shop types that
    /// may appear beside it (a type with no case leaves that list empty). Tabs then follow the
    /// window's ShopIndexList order and include each type in that list, plus the default type
    /// itself.
    /// </summary>
    private void _InitTabContainer()
    {
        GameObject go = transform.Find("P_TabContainer").gameObject;
        _tabContainerComponent = go.GetComponent<UITabContainerComponent>();
        // Uses the tab component on P_TabContainer if present, otherwise adds one, so a prefab
        // without it still works.
        if (_tabContainerComponent == null)
            _tabContainerComponent = go.AddComponent<UITabContainerComponent>();

        _tabContainerComponent.init(_TabOnClick);

        List<UITabContainerComponent.TabDataStruct> tabdts = new List<UITabContainerComponent.TabDataStruct>();

        var sort = AllWndInstance.Instance.ArenaStoreWndInstance.ShopIndexList;
        List<int> commList = new List<int>();

        switch (AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType)
        {
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                commList = ConstValue.MarketShopListNormal.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                commList = ConstValue.MarketShopListArena.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                commList = ConstValue.MarketShopListCraft.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                commList = ConstValue.MarketShopListSword.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_WUDAO:
                commList = ConstValue.MarketShopListWuDao.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                commList = ConstValue.MarketShopListHero.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                commList = ConstValue.MarketShopListBoss.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_FACTION_CASINO:
                commList = ConstValue.MarketShopListCasino.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_FACTION_SHOP:
                commList = ConstValue.MarketShopListFaction.Value;
                break;
            case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
                commList = ConstValue.MarketShopListRound.Value;
                break;
        }

        for (int i = 0; i < sort.Count; i++)
        {
            ShopType type = sort[i];

            if (commList.Contains((int)type) || type==AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType)
            {
                UITabContainerComponent.TabDataStruct ussContainer = new UITabContainerComponent.TabDataStruct();
                // SortIndex is the position in ShopIndexList and TabIndex the ShopType value,
                // which _TabOnClick casts back to a ShopType.
                ussContainer.SortIndex = i;
                ussContainer.TabIndex = (int)sort[i];
                ussContainer.TabName = _GetTabTitle(sort[i]);
                tabdts.Add(ussContainer);
            }
        }
        // Marks the default shop type as the selected tab.
        _tabContainerComponent.SetData(tabdts, (int)AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType, true);
    }

    /// <summary>
    /// A locked shop stops here, leaving the current tab and contents unchanged; IsCheckOpen is
    /// called with isNotice left true. Otherwise the tab is highlighted, the shop is switched and
    /// the window title is set to the tab's caption.
    /// </summary>
    private void _TabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
    {
        ShopType shopType = (ShopType)tabData.TabIndex;
        if (!IsCheckOpen(shopType)) return;
        component.UpdateTabSelectView(tabData);
        _ChangeChannel(shopType);
        LabelTitle.text = tabData.TabName;
    }

    /// <summary>
    /// The type is stored first because both SetAssetView and _Bind read _CurStoreTypeEnum.
    /// </summary>
    private void _ChangeChannel(ShopType shopType) 
    {
        _CurStoreTypeEnum = shopType;
        SetAssetView();
        _Bind();
    }

    /// <summary>
    /// Sends the currency list for the bottom bar: money and gold always come first, then the
    /// selected shop's currency if it has one. Normal and wudao shops both add TILI, and a type
    /// with no case here shows only the first two.
    /// </summary>
    public void SetAssetView()
    {
        List<VirtualItemID> virtualItemIds = new List<VirtualItemID>();

        virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
        virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_GOLD);

        switch (_CurStoreTypeEnum)
        {
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_TILI);
                break;
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_HONOUR);
                break;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_CRAFT_SCORE);
                break;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_REPUTATION);
                break;
            case ShopType.MARKET_SHOP_TYPE_WUDAO:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_TILI);
                break;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_WORLD_BOSS_SCORE);
                break;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_HERO_CHIP);
                break;
            case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_ROUND_FIGHT_MONEY);
                break;
            case ShopType.MARKET_SHOP_TYPE_FACTION_SHOP:
                virtualItemIds.Add(VirtualItemID.GAME_ITEM_ID_FACTION_MONEY);
                break;
        }

        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(virtualItemIds);
    }

}
