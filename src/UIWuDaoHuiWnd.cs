using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Martial tournament window controller. Besides opening UIWuDaoHuiComponent it keeps what the
/// tournament needs between windows and battles: the space of the next fight, the screen reward
/// of the last fight and the player's heroes of that fight, and it sends the tournament requests.
/// </summary>
public class UIWuDaoHuiWnd : ViewController
{
    private UIWuDaoHuiComponent _comp;

    public List<RewardItems> ScreenReward = null;
    public List<ReceiveDataWudaoHeroProperty> SavedSelfHeroList = new List<ReceiveDataWudaoHeroProperty>();

    public UIWuDaoHuiWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIWuDaoHuiComponent Comp
    {
        get { return _comp; }
    }

    public uint NextWuDaoHuiSpceID { get; private set; }

    /// <summary>
    /// The tier of the player: the last row, in table order, whose ID (the weekly wins it needs) is
    /// at or below the player's weekly wins; the first row when none is. Null for an empty table.
    /// </summary>
    public WuDaoFightStruct CurrentSite
    {
        get
        {
            WuDaoFightStruct current = null;
            foreach (WuDaoFightStruct item in ViSealedDB<WuDaoFightStruct>.Datas)
            {
                if (current == null || Player.LocalPlayer.Property.WudaoWeekWinCount.Value >= item.ID)
                {
                    current = item;
                }
            }
            return current;
        }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWuDaoHuiComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWuDaoHuiComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Picks one of the tournament's spaces at random for the next fight (the match's result is
    /// reported from a WuDaoHui space only); keeps the old one when there is none.
    /// </summary>
    public void GenerateRandomSpaceID()
    {
        var list = ViSealedDB<SpaceStruct>.Datas.FindAll(
            info => info.FightSpaceType.Value == (uint)SpaceType.WU_DAO_HUI_SPACE);
        if (list.Count > 0)
        {
            NextWuDaoHuiSpceID = (uint)list[Random.Range(0, list.Count)].ID;
        }
    }

    /// <summary>
    /// The daily box (enough rounds won and not opened) or a weekly tier reward waits.
    /// </summary>
    public bool HasRewardToCollect()
    {
        if (Player.LocalPlayer == null)
        {
            return false;
        }
        if ((int)Player.LocalPlayer.Property.WuDaoScreen >= ConstValue.WuDaoWinRewardMin.Value
            && Player.LocalPlayer.Property.WudaoRewardReceiveCount == 0)
        {
            return true;
        }
        return HasRewardToCollectForWeek();
    }

    /// <summary>
    /// A tier whose weekly wins are reached has no claim mark in WudaoWeekWinRewardList.
    /// </summary>
    public bool HasRewardToCollectForWeek()
    {
        int weekWin = (int)Player.LocalPlayer.Property.WudaoWeekWinCount;
        foreach (WuDaoFightStruct item in ViSealedDB<WuDaoFightStruct>.Datas)
        {
            if (weekWin < item.ID)
            {
                continue;
            }
            bool received = false;
            foreach (var it in Player.LocalPlayer.Property.WudaoWeekWinRewardList.Array)
            {
                if ((int)it.Key == item.ID && (int)it.Value.Property.Value > 0)
                {
                    received = true;
                    break;
                }
            }
            if (!received)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The screen reward of the player's bracket in the current tier: the first bracket whose
    /// weekly-win and level ranges hold the player. Null when none does.
    /// </summary>
    public RewardStruct ScreenRewardForDisplay()
    {
        WuDaoFightStruct site = CurrentSite;
        if (site == null)
        {
            return null;
        }
        int weekWin = (int)Player.LocalPlayer.Property.WudaoWeekWinCount;
        int level = Player.LocalPlayer.Property.Level.Value;
        for (int i = 0; i < site.WudaoScreenNodeList.Length; i++)
        {
            WuDaoFightStruct.WudaoScreenNode node = site.WudaoScreenNodeList[i];
            if (node.WeekWinMin <= weekWin && weekWin <= node.WeekWinMax
                && node.LimitLevelMin <= level && level <= node.LimitLevelMax)
            {
                return node.ScreenReward.PData;
            }
        }
        return null;
    }

    public void OnWudaoFightRespond(List<RewardItems> rewardItems)
    {
        ScreenReward = rewardItems;
    }

    /// <summary>
    /// Keeps the player's heroes of the fight just ended, for the result windows.
    /// </summary>
    public void SaveHeroInfoForWudaoFightResult1()
    {
        SavedSelfHeroList.Clear();
        for (int i = 0; i < Player.LocalPlayer.Property.WudaoSelfHeroList.Count; i++)
        {
            SavedSelfHeroList.Add(Player.LocalPlayer.Property.WudaoSelfHeroList[i].Property);
        }
    }

    public void OnResponeWudaoStageReward(List<RewardItems> rewardItems)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
    }

    public void PlayerRequestWuDaoRankUp()
    {
        PlayerCellInvoker.OnRequestReceiveWuDaoStageReward(Player.LocalPlayer);
    }

    public void RequestPlayerResetWudaoEnemies()
    {
        PlayerCellInvoker.PlayerRequestResetWudaoEnemies(Player.LocalPlayer);
    }

    public void RequestPlayerSetWuDaoFightData(int energy, List<WudaoHeroProperty> heroList,
        List<WudaoHeroProperty> assistList, List<UInt32Property> talentList)
    {
        PlayerCellInvoker.PlayerRequestSetWudaoFigthData(Player.LocalPlayer, energy, heroList, assistList, talentList);
    }
}
