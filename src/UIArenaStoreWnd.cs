/*
 * Drives a shop window. When opened or shown it registers with the shared bottom bar, and it wires
 * in a UIArenaStoreComponent found under the "Anchors" child. It also answers that component's
 * questions about single store entries. SetDesc and IsNotice compare an entry's MarketShopData
 * condition with the local player's state: SetDesc writes a label text, and IsNotice shows a touch
 * notice when the condition is unmet. IsMaterialEnough does the same kind of check for item costs.
 * The tab order is built lazily from MarketShopStruct rows and sorted by the level each shop's
 * LevelLimitStruct requires, and the index and type lookups need that list to be built first.
 */
using System;
using System.Collections.Generic;
using WND_TYPE = WndModuleDefine.WNDMODULE;
using UnityEngine;

public class UIArenaStoreWnd : ViewController
{
    public UIArenaStoreWnd(WND_TYPE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// Distinct shop types in tab order; the list is empty until ShopIndexList is first read, which
    /// fills and sorts it.
    /// </summary>
    private List<ShopType> mShopIndexList = new List<ShopType>();

    /// <summary>
    /// Builds the list on demand; if the table yields no usable rows, the list stays empty and the
    /// build is retried on every read.
    /// </summary>
    public List<ShopType> ShopIndexList { get { if (mShopIndexList.Count == 0) InitShopIndexList(); return mShopIndexList; } }

    private UIArenaStoreComponent _comp;

    public UIArenaStoreComponent Comp
    {
        get { return _comp; }
    }

    public ShopType defaultShopType;

    /// <summary>
    /// Besides the usual opening, sets isHasOpen, which ShopEnable checks.
    /// </summary>
    public override void Open()
    {
        // Registers this window with the bottom bar, handing it _OnCloseCallBack and asking for
        // the back button.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, (int)MAIN_BOTTOM_TYPE.NULL);
        AllWndInstance.Instance.MainBottomWndInstance.ShowBackBtn(true);
        base.Open();
        isHasOpen = true;
    }

    /// <summary>
    /// Repeats Open's bottom bar setup but leaves isHasOpen unchanged.
    /// </summary>
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, (int)MAIN_BOTTOM_TYPE.NULL);
        AllWndInstance.Instance.MainBottomWndInstance.ShowBackBtn(true);
        base.Show();
    }

    /// <summary>
    /// Rebinds the component after a reconnect; before AddReference has run there is no component
    /// to rebind.
    /// </summary>
    public override void OnReconnectHandle()
    {
        if (_comp != null)
        {
            _comp._Bind();
        }
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    /// <summary>
    /// After the child is pushed, lifts the bottom bar's panel to one above this window's panel, so
    /// a window depth of 10 gives a bar depth of 11. When the child is the bottom bar itself, the
    /// depth is left alone.
    /// </summary>
    public override void PopChild(WND_TYPE type)
    {
        base.PopChild(type);
        if (type != WND_TYPE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }

    public override void CloseChild()
    {
        WND_TYPE childType = Child;
        base.CloseChild();
    }

    /// <summary>
    /// Reuses a UIArenaStoreComponent already on the "Anchors" child or adds one, then registers it
    /// as a sub panel. _comp stays null until this runs, and the callbacks here dereference it.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIArenaStoreComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArenaStoreComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Routes the bottom bar's close through the component's back button handler with a null
    /// sender; AddReference must have set _comp first.
    /// </summary>
    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    /// <summary>
    /// Writes the reason an entry is locked into labDesc, or leaves the label empty when the
    /// condition is met or its type is not handled here.
    /// </summary>
    public void SetDesc(StoreItemProperty data, UILabel labDesc)
    {
        int tipID = 0;
        int curStat = 0;
        bool isEnough = false;
        // Cleared first so a reused label never keeps the previous entry's text.
        labDesc.text = string.Empty;
        switch ((ShopConditionType)data.MarketShopData.ConditionType.Value)
        {
            // The arena condition holds when the rank is at or below the limit. Rank 15 against 20
            // passes and leaves the label empty; rank 30 shows the text filled with 20.
            case ShopConditionType.SHOP_CONDITION_ARENA:
                curStat = Player.LocalPlayer.Property.ArenaRank.Value;
                isEnough = curStat <= data.MarketShopData.ConditionValue;
                tipID = 20076;
                if (!isEnough)
                {
                    labDesc.text = string.Format(ViSealedDB<UITextStruct>.GetData(tipID).Name, data.MarketShopData.ConditionValue);
                }
                break;
            // Passes when the highest sweep floor reported by the tower entrance window is at
            // least the condition value.
            case ShopConditionType.SHOP_CONDITION_CRAFT:
                curStat = AllWndInstance.Instance.TowerEntranceWndInstance.MaxSweepFloor();
                tipID = 20078;
                isEnough = curStat >= data.MarketShopData.ConditionValue;
                if (!isEnough)
                {
                    labDesc.text = string.Format(ViSealedDB<UITextStruct>.GetData(tipID).Name, data.MarketShopData.ConditionValue);
                }
                break;
            // The text row is offset by the condition value, so a value of 3 reads row 2072. That
            // text is used without formatting.
            case ShopConditionType.SHOP_CONDITION_STRONGHOLD:
                isEnough = JudianManager.Instance.OwnsAdvanceJudian(data.MarketShopData.ConditionValue);
                tipID = 2069 + data.MarketShopData.ConditionValue;
                if (!isEnough)
                {
                    labDesc.text = ViSealedDB<UITextStruct>.GetData(tipID).Name;
                }
                break;
            // Only item entries are checked. The item's m_ComposeID gives a hero template, and the
            // label shows that hero's name when the player has no servant with that template.
            case ShopConditionType.SHOP_CONDITION_SERVANT:
                tipID = 3065;
                if (data.ItemType == (int)GameItemType.GAME_ITEM_TYPE_ITEM)
                {
                    var itemData = ViSealedDB<ItemStruct>.Data((int)data.ItemID);
                    var isServantInTeamPlayerProperty =LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(itemData.m_ComposeID);
                    if (isServantInTeamPlayerProperty == null&&!isEnough)
                    {
                        HeroStruct heroData = ViSealedDB<HeroStruct>.Data(itemData.m_ComposeID);
                        labDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(tipID).Name, heroData.Name);
                    }
                }
                break;
            // Passes when the round fight rank is at least the group ID; otherwise the label names
            // the RoundFightStruct row for that group.
            case ShopConditionType.SHOP_CONDITION_ROUND_GROUP:
                var rank =Player.LocalPlayer.Property.RoundFightRank.Value;
                var GroupID = data.MarketShopData.ConditionValue;
                tipID = 53007;
                if (rank < GroupID)
                {
                    labDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(tipID).Name, ViSealedDB<RoundFightStruct>.GetData(GroupID).Name);
                }
                break;

            // Shows the text whenever exploit is zero or above the limit. With a limit of 100, an
            // exploit of 0 or 150 shows it, while 80 clears the label.
            case ShopConditionType.SHOP_CONDITION_WORLD_BOSS:
                var exploit = AllWndInstance.Instance.WorldBossWnd.GetMExploit;
                var limit = data.MarketShopData.ConditionValue;
                tipID = 53008;
                if (exploit == 0 || exploit > limit)
                {
                    labDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(tipID).Name, limit);
                }
                else
                {
                    labDesc.text = string.Empty;
                }
                break;

            // Player level must be at least the condition value.
            case ShopConditionType.SHOP_CONDITION_PLAYER_LEVEL:
                curStat = Player.LocalPlayer.Property.Level.Value;
                tipID = 52501;
                isEnough = curStat >= data.MarketShopData.ConditionValue;
                if (!isEnough)
                {
                    labDesc.text = string.Format(ViSealedDB<UITextStruct>.GetData(tipID).Name, data.MarketShopData.ConditionValue);
                }
                break;
        }
    }

    /// <summary>
    /// Returns false as soon as one cost entry needs more of an item than the player holds; an
    /// empty cost list passes. With isNotice it also shows a notice, and when the short item's ID
    /// is 50 it opens the item track window for that item.
    /// </summary>
    public bool IsMaterialEnough(StoreItemProperty data, bool isNotice = true)
    {
        bool isEnough = true;
        int itemID = 0;
        for (int i = 0; i < data.CostNeedNodeList.Count; i++)
        {
            // itemID keeps the last checked ID, which after a break is the first item found short.
            itemID = data.CostNeedNodeList[i].ItemID;
            var itemCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
            if (itemCount < data.CostNeedNodeList[i].ItemCount)
            {
                isEnough = false;
                break;
            }
        }
        if (isNotice&&!isEnough)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND_TYPE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(20083).Name);
            if (itemID == 50)
            {
                PopChild(WND_TYPE.WND_ITEM_TRACK_WND);
                var reward = new RewardItems();
                reward.ItemID = (uint)itemID;
                reward.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
                AllWndInstance.Instance.UIItemTrackWndInstance.SetData(reward);
            }
        }
        return isEnough;
    }

    /// <summary>
    /// Returns true when the entry's condition is unmet and false when it is met or its type is not
    /// handled. Only arena, craft, stronghold and servant conditions are checked, each the same way
    /// as in SetDesc but with its own notice text.
    /// </summary>
    public bool IsNotice(StoreItemProperty data, bool isNotice = true)
    {
        var tipID = 0;
        var curStat = 0;
        // Starts true, so unhandled condition types and non-item servant entries are treated as
        // met.
        bool isEnough = true;
        switch ((ShopConditionType)data.MarketShopData.ConditionType.Value)
        {
            case ShopConditionType.SHOP_CONDITION_ARENA:
                tipID = 20072;
                curStat = Player.LocalPlayer.Property.ArenaRank.Value;
                isEnough = curStat <= data.MarketShopData.ConditionValue; 
                break;
            case ShopConditionType.SHOP_CONDITION_CRAFT:
                tipID = 20073;
                curStat = AllWndInstance.Instance.TowerEntranceWndInstance.MaxSweepFloor();
                isEnough = curStat >= data.MarketShopData.ConditionValue;
                break;
            // Strongholds use the same per-level text rows that SetDesc shows.
            case ShopConditionType.SHOP_CONDITION_STRONGHOLD:
                tipID = 2069 + data.MarketShopData.ConditionValue;
                isEnough = JudianManager.Instance.OwnsAdvanceJudian(data.MarketShopData.ConditionValue);
                break;
            case ShopConditionType.SHOP_CONDITION_SERVANT:
                tipID = 3066;
                if (data.ItemType == (int)GameItemType.GAME_ITEM_TYPE_ITEM)
                {
                    var itemData = ViSealedDB<ItemStruct>.Data((int)data.ItemID);
                    var isServantInTeamPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(itemData.m_ComposeID);
                    if (isServantInTeamPlayerProperty == null)
                    {
                        isEnough = false;
                    }
                }
                break;

        }
        if (isEnough)
        {
            return false;
        }
        if (isNotice)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND_TYPE.WND_TouchNotice);
            // Every notice formats its text with ConditionValue, including the stronghold and
            // servant rows.
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.GetData(tipID).Name, data.MarketShopData.ConditionValue));
        }
        return true;
    }

    /// <summary>
    /// Collects each distinct MarketShopType from rows with a nonzero ID, then sorts them by
    /// required level. The sort runs even when the list was already filled.
    /// </summary>
    private void InitShopIndexList()
    {
        if (mShopIndexList.Count == 0)
        {
            foreach (var marketShopData in ViSealedDB<MarketShopStruct>.Datas)
            {
                if (marketShopData.ID == 0)
                    continue;
                else
                {
                    if (!mShopIndexList.Contains((ShopType)marketShopData.MarketShopType.Value))
                        mShopIndexList.Add((ShopType)marketShopData.MarketShopType.Value);
                }
            }
        }
        // List.Sort is not stable, so shop types with equal required levels may come out in any
        // order.
        mShopIndexList.Sort(CompareShopType);
    }

    /// <summary>
    /// Orders shops by the iNeedLevel of each type's LevelLimitStruct, lower first; required levels
    /// of 20 and 35 put the 20 shop first.
    /// </summary>
    private int CompareShopType(ShopType f, ShopType s)
    {
        var fType = GetLimitType(f);
        var sType = GetLimitType(s);
        var fLimit = GetLevelLimitStruct(fType);
        var sLimit = GetLevelLimitStruct(sType);
        if (fLimit.iNeedLevel < sLimit.iNeedLevel)
        {
            return -1;
        }
        else if (fLimit.iNeedLevel > sLimit.iNeedLevel)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Returns the first row whose kLimitType matches, or a newly constructed LevelLimitStruct when
    /// no row matches.
    /// </summary>
    private LevelLimitStruct GetLevelLimitStruct(LevelLimitType type)
    {
        var limitStruct = new LevelLimitStruct();
        for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
        {
            var info = ViSealedDB<LevelLimitStruct>.Datas[i];
            if (info.kLimitType.Value == (int)type)
            {
                limitStruct = info;
                break;
            }
        }
        return limitStruct;
    }

    /// <summary>
    /// Shop types not listed fall back to the arena limit type.
    /// </summary>
    public LevelLimitType GetLimitType(ShopType type)
    {
        var limitType = LevelLimitType.LIMIT_TYPE_ARENA;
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
        }
        return limitType;
    }

    /// <summary>
    /// Reads the backing list directly, so ShopIndexList must have been read first or this indexes
    /// an empty list.
    /// </summary>
    public ShopType IndexToShopType(int index)
    {
        return mShopIndexList[index];
    }

    /// <summary>
    /// Also uses the backing list without building it, and returns -1 for a type not in it.
    /// </summary>
    public int ShopTypeToIndex(ShopType type)
    {
        return mShopIndexList.IndexOf(type);
    }

    public bool isHasOpen;

    /// <summary>
    /// True only while this instance has not been opened and the player's market shop update flag
    /// is nonzero.
    /// </summary>
    public bool ShopEnable()
    {
        return isHasOpen == false && Player.LocalPlayer.Property.IsMarketShopUpdated.Value != 0;
    }
}
