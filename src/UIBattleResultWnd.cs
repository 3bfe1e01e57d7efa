using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Common;

/// <summary>
/// Battle result window controller. SetData keeps the result of the battle that just ended, by
/// kind of battle, and turns it into rewardStruct, which the panels of UIBattleResultWndComponent
/// read when the window opens.
/// </summary>
public class UIBattleResultWnd : ViewController
{
    public enum BattleResultType
    {
        BATTLE_NORMAL = 0,
        BATTLE_LEVEL = BATTLE_NORMAL, // a level battle's result is drawn as the normal one (stars, exp, again/next)
        BATTLE_ACTIVITY,
        BATTLE_TOWER,
        BATTLE_GRAB,
        BATTLE_STORE,
        BATTLE_DUAL,
        BATTLE_WUDAOHUI,
        BATTLE_JUDIAN,
        BATTLE_CHALLENGE_NPC,
        BATTLE_CHALLENGE_BOSS,
        Win,
    }

    /// <summary>
    /// What a world boss challenge brought: exploit points and battle value.
    /// </summary>
    public class BossRewardStruct
    {
        public int Exploit;
        public int BattleValue;
    }

    /// <summary>
    /// Guild battle score before and after the battle.
    /// </summary>
    public class GuildBattleScore
    {
        public int InBattleScore;
        public int OutBattleScore;
    }

    /// <summary>
    /// Items the battle added to the bag. Contains answers the kept entry of the same kind and
    /// template as the given item, or null.
    /// </summary>
    public class ItemInGameList : List<ItemInGame>
    {
        public new ItemInGame Contains(ItemInGame item)
        {
            return Find(x => x.IsSameItem(item));
        }
    }

    private UIBattleResultWndComponent _comp;

    public BattleResultType resultType = BattleResultType.BATTLE_NORMAL;
    public BattleResultRewardStruct rewardStruct = null;
    public ClearSpaceResultProperty levelBatlleResult = null;
    public ActivityBattleResult activityBatlleResult = null;
    public CraftBattleResult towerBatlleResult = null;
    public RobFightResult grabBatlleResult = null;
    public BossRewardStruct bossRewardStruct = new BossRewardStruct();
    public GuildBattleScore GuildBattleScoreStruct = new GuildBattleScore();
    public int GuildBattleSetScore = 0;
    public int HpDeduct = 0;
    public bool JuDianResult = false;
    public bool ChallengeNPCResult = false;
    public bool isWorldBossSweep = false;
    public bool isFirstPassReward = false;
    public bool haveGetFirstPassReward = false;
    public ItemInGameList AddList = new ItemInGameList();
    public int ShengWangCount = 0;
    // Team level and exp before the battle, for the exp bar animation.
    public int LastLevel = 0;
    public int LastExp = 0;

    public UIBattleResultWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIBattleResultWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// The drops of the kept result (empty when there are none).
    /// </summary>
    public List<BattleDropProperty> dropList
    {
        get
        {
            if (rewardStruct == null || rewardStruct.BattleDropPropertyList == null)
            {
                return new List<BattleDropProperty>();
            }
            return rewardStruct.BattleDropPropertyList;
        }
    }

    public static BattleResultType GetBattleResultType()
    {
        return AllWndInstance.Instance.BattleResultWndWndInstance.resultType;
    }

    /// <summary>
    /// Opening the window plays the result that SetData kept.
    /// </summary>
    public override void Open()
    {
        base.Open();
        _comp.initView();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleResultWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleResultWndComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// A component on the window's root object, or null while the window is not built.
    /// </summary>
    public T GetComponent<T>() where T : Component
    {
        if (WndRootGameobject == null)
        {
            return null;
        }
        return WndRootGameobject.GetComponent<T>();
    }

    /// <summary>
    /// The hero collection window follows the result when the battle dropped a hero.
    /// </summary>
    public bool IsShowCollectHeroWnd()
    {
        return rewardStruct != null && rewardStruct.BattleDropPropertyList.Exists(drop => drop.ItemKind == GameItemType.GAME_ITEM_TYPE_HERO);
    }

    public void SetData(BattleResultType type)
    {
        _Reset(type);
    }

    public void SetData(BattleResultType type, ClearSpaceResultProperty result)
    {
        _Reset(type);
        levelBatlleResult = result;
        rewardStruct.Exp = result.PlayerExp;
        rewardStruct.Jinbi = result.RewaredMoney;
        rewardStruct.ServantExp = result.ServantExp;
        rewardStruct.ZhenQi = result.RewaredZhenqi;
        _AddDrops(result.BattleDropPropertyList);
    }

    public void SetData(BattleResultType type, ActivityBattleResult result)
    {
        _Reset(type);
        activityBatlleResult = result;
        rewardStruct.Exp = result.AddTeamExp;
        _AddDrops(result.BattleDropItemList);
    }

    public void SetData(BattleResultType type, CraftBattleResult result)
    {
        _Reset(type);
        towerBatlleResult = result;
        rewardStruct = UIJudianMainWnd.ConvertToBattleReward(result.TreasureItemsList);
        rewardStruct.TowerStar = result.DefaultRewardStar + result.ConditonRewardStar + result.ServantRewardStar;
        rewardStruct.TowerShopScore = result.RewardScore;
    }

    public void SetData(BattleResultType type, RobFightResult result)
    {
        _Reset(type);
        grabBatlleResult = result;
    }

    public void SetData(BattleResultType type, bool isWin, BattleResultRewardStruct reward)
    {
        _Reset(type);
        JuDianResult = isWin;
        rewardStruct = reward;
    }

    public void SetData(BattleResultType type, List<RewardItems> rewardItems)
    {
        _Reset(type);
        rewardStruct = UIJudianMainWnd.ConvertToBattleReward(rewardItems);
    }

    public void SetData(BattleResultType type, List<RewardItems> rewardItems, bool showReward, bool isWin)
    {
        _Reset(type);
        ChallengeNPCResult = isWin;
        if (showReward)
        {
            rewardStruct = UIJudianMainWnd.ConvertToBattleReward(rewardItems);
        }
    }

    public void SetData(BattleResultType type, int exploit, int battleValue)
    {
        _Reset(type);
        bossRewardStruct.Exploit = exploit;
        bossRewardStruct.BattleValue = battleValue;
    }

    private void _Reset(BattleResultType type)
    {
        resultType = type;
        AddList.Clear();
        rewardStruct = new BattleResultRewardStruct();
        rewardStruct.BattleDropPropertyList = new List<BattleDropProperty>();
    }

    private void _AddDrops(List<BattleDropProperty> drops)
    {
        if (drops != null)
        {
            rewardStruct.BattleDropPropertyList.AddRange(drops);
            // The item panel shows the drops when the result names the drop it shows (the first one's template).
            if (drops.Count > 0)
            {
                rewardStruct.ShowHeroDropId = drops[0].ItemTmplID;
            }
        }
    }
}
