/*
 * Holds the world boss window's state: boss configuration and HP, the latest damage ranking, the
 * player's rank and the open flag HasOpenedBoss. It computes red-dot states for the boss shop and
 * for the two reward task groups. Server notices such as UpdateDamege and SetInfo store their data
 * first and only push it to the UIWorldBossComponent while the window is open. It also manages the
 * shared bottom bar and decides whether the boss event is currently available.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWorldBossWnd : ViewController
{

    /// <summary>
    /// This is set by Open and cleared by Close. It gates whether incoming data is forwarded to the
    /// component.
    /// </summary>
    public bool HasOpenedBoss { get; private set; }
    public bool ReqOpenBoss = false;

    public uint mWBossConfID;
    public string mStrWBossName;
    public uint mLevel;
    public uint mCDTime;
    public ulong mBossID;

    /// <summary>
    /// This keeps the notice index of the most recent damage update.
    /// </summary>
    public uint DamegeIdex = 0;

    public UIWorldBossWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        HasOpenedBoss = false;
    }

    UIWorldBossComponent _comp;

    public UIWorldBossComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public int FightingScreen = 0;  //评分
    public EncFloat BossHp = 10000f;  //boss血量
    public EncFloat DamageHp = 0f;

    public List<DamageCaculate> mDamegeList = new List<DamageCaculate>();

    /// <summary>
    /// Each notice replaces the ranking held in the list with the one it carries.
    /// </summary>
    public void UpdateDamege(uint uiNotifyIndex, float bossHp, List<string> kPlayerNameList, List<ulong> kHarmHPList)
    {
        if (mDamegeList.Count > 0)
        {
            mDamegeList.Clear();
        }

        DamegeIdex = uiNotifyIndex;

        BossHp = bossHp;
        int i = 0;
        // Names and damage values are paired by position, so kHarmHPList must have at least as
        // many entries as kPlayerNameList.
        foreach (string name in kPlayerNameList)
        {
            DamageCaculate info = new DamageCaculate(name, kHarmHPList[i]);
            ++i;
            mDamegeList.Add(info);
        }

        // While the window is closed the ranking is only stored, not displayed.
        if (HasOpenedBoss)
        {
            _comp.NotifyWorldBossHarmMessage();
        }
    }

    public void OnResPkWorldBoss(uint uiWBossConfID, ulong uiWBossHP)
    {
        mWBossConfID = uiWBossConfID;
        BossHp = uiWBossHP;
    }

    /// <summary>
    /// These arrays are the task ids listed on the reward panel's tab 0 (Gx) and tab 1 (Dm).
    /// </summary>
    public uint[] GxTaskIdArray = new uint[] { 7201, 7202, 7203, 7204, 7205 };
    public uint[] DmTaskIdArray = new uint[] { 7301, 7302, 7303, 7304, 7305 };

    //商店消耗红点
    public bool GetBossShopRedSate()
    {
        // i ends up as the lowest first-cost item count among unbought shop items, or 0 if there
        // are none. For example, costs 50 and 30 give 30, so a BattleValue of 40 shows the dot.
        int i = 0;
        foreach (var pair in Player.LocalPlayer.Property.BossShopItemList.Array)
        {
            MarketShopItemProperty p = (MarketShopItemProperty)pair.Value.Property;
            if (p.AlreadyBuy == 0)
            {
                MarketShopStruct data = ViSealedDB<MarketShopStruct>.Data(p.TemplateID);
                MarketShopStruct.ShopItemNode shopItem = data.ShopItemNodeList[p.RandomIndex];
                MarketShopStruct.CostNeedNode costNode = shopItem.CostNeedNodeList[0];
                // Only the first cost entry of each item's randomly chosen shop node is
                // considered.
                if (i == 0 || i > costNode.ItemCount)
                {
                    i = costNode.ItemCount;
                }
            }
        }
        if (Player.LocalPlayer.Property.BattleValue.Value >= i)
        {
            // When no item is unbought, i stays 0 and no red dot is shown.
            if (i > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A task counts when it is completed but not yet received. Tasks without a daily task property
    /// are ignored.
    /// </summary>
    public bool GetBossTaskGxRedState()
    {
        foreach (uint id in GxTaskIdArray)
        {
            ReceiveDataTaskProperty p = GetTaskProperty(id);
            if (p != null)
            {
                if (p.IsTaskCompleted.Value != 0 && p.IsTaskReceived.Value == 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool GetBossTaskDmRedState()
    {
        foreach (uint id in DmTaskIdArray)
        {
            ReceiveDataTaskProperty p = GetTaskProperty(id);
            if (p != null)
            {
                if (p.IsTaskCompleted.Value != 0 && p.IsTaskReceived.Value == 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// This is true if either tab's group has a claimable task, matching the result of the two
    /// separate checks combined.
    /// </summary>
    public bool GetBossTaskRedState()
    {
        foreach (uint id in GxTaskIdArray)
        {
            ReceiveDataTaskProperty p = GetTaskProperty(id);
            if (p != null)
            {
                if (p.IsTaskCompleted.Value != 0 && p.IsTaskReceived.Value == 0)
                {
                    return true;
                }
            }
        }

        foreach (uint id in DmTaskIdArray)
        {
            ReceiveDataTaskProperty p = GetTaskProperty(id);
            if (p != null)
            {
                if (p.IsTaskCompleted.Value != 0 && p.IsTaskReceived.Value == 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void SetInfo(uint uiWBossConfID, string strWBossName, uint uiLevel, ulong uiWBossHP, uint uiCDTime)
    {
        UseInputFlagManager.HideDrogFlag();         //隐藏遥感
        mWBossConfID = uiWBossConfID;
        mStrWBossName = strWBossName;
        mLevel = uiLevel;
        BossHp = uiWBossHP;
        // The CD time is stored as the incoming value divided by 100, so for example 3000 becomes
        // 30.
        mCDTime = uiCDTime / 100;
        Time.timeScale = 1f;

        if (_comp != null)
        {
            // The callback re-registers the three currency assets and reopens the bottom bar, so
            // the bar reflects this window when the component invokes it.
            _comp.SetEnterCallBack(delegate ()
            {
                mAssetIds.Clear();
                mAssetIds.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
                mAssetIds.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
                mAssetIds.Add(VirtualItemID.GAME_ITEM_ID_WORLD_BOSS_SCORE);
                AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1286);
                AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(mAssetIds);
            });
            if (HasOpenedBoss)
            {
                _comp.NewShowInfo();
            }
        }
    }

    //开启
    public override void Open()
    {
        HasOpenedBoss = true;
        base.Open();
    }

    public TaskStruct GetTaskInfoById(uint id)
    {
        TaskStruct _struct = ViSealedDB<TaskStruct>.Data(id);
        return _struct;
    }


    /// <summary>
    /// This does a linear search of the player's daily tasks by TaskID. It returns null when the
    /// player has no such task, and callers must check for that.
    /// </summary>
    public ReceiveDataTaskProperty GetTaskProperty(uint id)
    {
        foreach (var pair in Player.LocalPlayer.Property.DailyTaskPropertyList.Array)
        {
            if (pair.Value.Property.TaskID.Value == id)
            {
                return pair.Value.Property;
            }
        }
        return null;
    }

    #region 显示切换

    List<VirtualItemID> mAssetIds = new List<VirtualItemID>();

    //当自身窗口显示时，一些额外操作
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1286);
        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(mAssetIds);
        base.Show();
    }

    public void RereshBottom()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1286);
    }
    //当自身窗口隐藏时，一些额外操作
    public override void Close()
    {
        HasOpenedBoss = false;
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    //返回
    public override void Back()
    {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // Except when the bottom bar itself is popped, the bar's panel is kept one depth above
        // this window.
        if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
        }
    }
    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

    /// <summary>
    /// Closing through the bottom bar follows the same path as the component's own back button.
    /// </summary>
    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    #endregion

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWorldBossComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWorldBossComponent>();
        }
        this.AddSubPanel(_comp);
    }


    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    public bool EnabledPoint()
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WORLD_BOSS, false))
            return false;

        // The server time is reduced modulo 8640000 and divided by 100, and then compared
        // inclusively with the begin and end constants scaled the same way. For example, 3600000
        // gives 36000, which is inside 30000–40000.
        int serverTime = (int)(ViTimerInstance.ServerTime % 8640000 / 100);
        int start = ConstValue.WorldBossBeginTime.Value / 100;
        int end = ConstValue.WorldBossEndTime.Value / 100;
        if (serverTime < start || serverTime > end)
            return false;

        return true;
    }

    /// <summary>
    /// 获取自身的名次
    /// </summary>
    public uint GetMExploit { get; private set; }

    public void SetMExploit(uint theMExploit)
    {
        GetMExploit = theMExploit;
    }

    /// <summary>
    /// 请求排名信息
    /// </summary>
    public void RequestRankInfo()
    {
        PlayerCellInvoker.ReqWorldBossRankInfo(Player.LocalPlayer);
    }
}
