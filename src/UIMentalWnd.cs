/*
 * Controls the mind-power book window. It wraps a UIMentalComponent and answers queries about the
 * local player's books for it and for other windows. Opening marks the cached book lists dirty,
 * picks a servant (by default the one with the top fight power) and refreshes the view. sortedMbp
 * and dictRank share one dirty flag and are rebuilt lazily from the player's book list, grouping
 * books by rank and ordering them from the highest rank down. The other helpers scan that same
 * list for better unequipped books, upgrade costs and materials, and hasTip combines them to
 * decide whether a servant should show a tip.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public class UIMentalWnd : ViewController
{
    private UIMentalComponent _comp;
    public int UITEXT_MENTAL_COLOR_WHITE = 603;
    public int UITEXT_MENTAL_COLOR_GREEN = 604;
    public int UITEXT_MENTAL_COLOR_BLUE = 605;
    public int UITEXT_MENTAL_COLOR_PURPLE = 606;
    public int UITEXT_MENTAL_COLOR_ORANGE = 607;
    public int UITEXT_MENTAL_COLOR_GOLDEN = 608;


    /// <summary>
    /// Flat cache of the player's books, highest rank first. It is valid only while _isDirty is
    /// false.
    /// </summary>
    private List<MentalBookProperty> _listMbp = new List<MentalBookProperty>();

    /// <summary>
    /// Starts true, so the first read of sortedMbp or dictRank builds both caches.
    /// </summary>
    private bool _isDirty = true;

    /// <summary>
    /// Ranks run from MIN to MAX. A rank value also indexes the level-up rank nodes as rank minus
    /// one.
    /// </summary>
    public readonly int MIN_MENTAL_RANK = 1;
    public readonly int MAX_MENTAL_RANK = 6;
    public readonly int COMBINE_NEED_COUNT = 6;
    private Dictionary<int, List<MentalBookProperty>> _dictRank = new Dictionary<int, List<MentalBookProperty>>();

    /// <summary>
    /// Book slots per servant. hasTip walks exactly this many slots, and ValidServantHasTip checks
    /// half this many servants, which is 4.
    /// </summary>
    public readonly int MAX_SLOT_COUNT = 8;
    /// <summary>
    /// Rank values 1 to 6 follow the same order as the color text IDs above and span
    /// MIN_MENTAL_RANK to MAX_MENTAL_RANK.
    /// </summary>
    public enum MentalRankType
    {
        MENTAL_COLOR_WHITE = 1,
        MENTAL_COLOR_GREEN,
        MENTAL_COLOR_BLUE,
        MENTAL_COLOR_PURPLE,
        MENTAL_COLOR_ORANGE,
        MENTAL_COLOR_GOLDEN,
    }

    public UIMentalWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
        // Starts on the same fallback servant ID that SetData uses when no top servant is found.
        currentRoleID = 1001;
    }

    public UIMentalComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
        // Books may have changed while the window was closed, so the cached lists are rebuilt
        // before the first refresh; an opening by its module id alone (the fight-power tips) shows
        // the strongest servant, as GameSence's opening does.
        MarkMentalBookPropertyListAsDirty();
        SetData(0);
        RefreshView();
    }

    public override void Show()
    {
        base.Show();
        // Every show marks the caches dirty, so the next read reflects book changes. The component
        // then refreshes its tips.
        MarkMentalBookPropertyListAsDirty();
        if (Comp != null)
        {
            Comp.UpdateTipView();
        }
    }

    public override void AddReference()
    {
        // Reuses the UIMentalComponent on the Anchors child if one exists, and otherwise attaches
        // one, so AddSubPanel gets a component either way.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMentalComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMentalComponent>();
        AddSubPanel(_comp);
    }

    public override void OnReconnectHandle()
    {
        // After a reconnect, the component re-subscribes to property changes and redraws.
        if (_comp != null)
        {
            _comp.addPropertyListener();
            _comp.RefreshView();
        }
    }

    public int currentRoleID { get; set; }

    /// <summary>
    /// RoleID 0 means pick automatically: the top fight-power servant's template ID, or 1001 when
    /// the rank window returns none. Without a component nothing is stored, so currentRoleID keeps
    /// its previous value.
    /// </summary>
    public void SetData(int RoleID = 0)
    {
        if (_comp != null)
        {
            if (RoleID == 0)
            {
                RoleID = 1001;
                ReceiveDataServantInPlayerProperty top = AllWndInstance.Instance.RankWndInstance.TopFightFowerServant();
                if (top != null)
                {
                    RoleID = (int)top.TemplateID.Value;
                }
            }

            currentRoleID = RoleID;
            _comp.SetData(RoleID);
        }
    }

    public void RefreshView()
    {
        if (_comp != null)
        {
            _comp.RefreshView();
        }
    }

    public HeroStruct GetCurrentHero()
    {
        return ViSealedDB<HeroStruct>.Data(currentRoleID);
    }

    /// <summary>
    /// The first read after MarkMentalBookPropertyListAsDirty regroups every book and clears the
    /// flag. Later reads return the cached list unchanged.
    /// </summary>
    public List<MentalBookProperty> sortedMbp
    {
        get
        {
            if (_isDirty)
            {
                _listMbp.Clear();
                _listMbp = updateAndSort();
                _isDirty = false;
            }
            return _listMbp;
        }

        private set
        { }
    }

    /// <summary>
    /// Only raises the flag. The rebuild cost is paid on the next read of sortedMbp or dictRank.
    /// </summary>
    public void MarkMentalBookPropertyListAsDirty()
    {
        _isDirty = true;
    }

    /// <summary>
    /// Shares the dirty flag with sortedMbp. Reading this first also rebuilds _listMbp before
    /// clearing the flag.
    /// </summary>
    public Dictionary<int, List<MentalBookProperty>> dictRank
    {
        get
        {
            if (_isDirty)
            {
                _listMbp = updateAndSort();
                _isDirty = false;
                return _dictRank;
            }
            else
            {
                return _dictRank;
            }
        }
        set
        { }
    }

    /// <summary>
    /// Rebuilds _dictRank as rank to books, then concatenates the ranks from the highest seen down
    /// to MIN_MENTAL_RANK. Example: books of ranks 2, 5 and 2 give maxRank 5 and a list of the
    /// rank-5 book followed by both rank-2 books in collection order. The empty ranks 4 and 3 add
    /// nothing.
    /// </summary>
    private List<MentalBookProperty> updateAndSort()
    {
        _dictRank.Clear();

        int maxRank = 0;
        foreach (var v in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            var mbp = (MentalBookProperty)v.Value.Property;
            var mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
            var rank = mbs.MentalRankValue;
            maxRank = Math.Max(rank, maxRank);

            if (maxRank > MAX_MENTAL_RANK)
            {
                HayDebug.LogWarning("rank is bigger than MAX_MENTAL_RANK(5)");
            }
            if (_dictRank.ContainsKey(rank))
            {
                _dictRank[rank].Add(mbp);
            }
            else
            {
                _dictRank[rank] = new List<MentalBookProperty>();
                _dictRank[rank].Add(mbp);
            }
        }

        var listAll = new List<MentalBookProperty>();

        // An empty book collection leaves maxRank at 0, so this loop is skipped and the list is
        // empty. Ranks below MIN_MENTAL_RANK are grouped in _dictRank but never reach the flat
        // list.
        for (int i = maxRank; i >= MIN_MENTAL_RANK; i--)
        {
            var list = new List<MentalBookProperty>();
            if (_dictRank.TryGetValue(i, out list))
            {
                listAll.AddRange(list);
            }
        }

        return listAll;
    }

    /// <summary>
    /// A book counts as better when it fills the same property, is not equipped, and has either a
    /// higher rank or an equal rank with a higher strength level. Example: for a tested book of
    /// rank 3 at level 2, an unequipped rank-3 book at level 4 returns true, but one at level 2
    /// does not. The tested book never beats itself, since an equal level fails the strict
    /// comparison.
    /// </summary>
    public bool HasBetterMental(MentalBookProperty mentalBookProperty)
    {
        var testMbs = ViSealedDB<MentalBookStruct>.Data(mentalBookProperty.TemplateID);
        foreach (var v in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            var mbp = (MentalBookProperty)v.Value.Property;
            var mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
            if (testMbs.PropertyID == mbs.PropertyID && mbp.EquipHero == 0 && mbs.MentalRankValue >= testMbs.MentalRankValue)
            {
                if (mbs.MentalRankValue > testMbs.MentalRankValue)
                {
                    return true;
                }
                else
                {
                    if (mentalBookProperty.StrengthLevel < mbp.StrengthLevel)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Collects every book that fills the given property. With containsEquipMental false, books
    /// equipped on any servant (EquipHero above 0) are skipped.
    /// </summary>
    public List<MentalBookProperty> GetMentalListByPropertyId(int propertyId, bool containsEquipMental = true)
    {
        List<MentalBookProperty> listResult = new List<MentalBookProperty>();
        foreach (var v in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            var mbp = (MentalBookProperty)v.Value.Property;
            var mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
            if (mbs.PropertyID == propertyId)
            {
                if (mbp.EquipHero > 0 && !containsEquipMental)
                {
                    continue;
                }
                else
                {
                    listResult.Add(mbp);
                }
            }
        }

        return listResult;
    }

    /// <summary>
    /// Gathers candidates to consume when strengthening: books with a template, not equipped, with
    /// no GoldCost, at strength level 1 or below, and of exactly the given rank. Sorting uses the
    /// servant equip window's rank comparer.
    /// </summary>
    public List<ViReceiveDataNode> GetStrengthCostMentalList(int mentalRank, bool sort = false)
    {
        List<ViReceiveDataNode> listResult = new List<ViReceiveDataNode>();

        foreach (var v in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            var mbp = v.Value.Property;
            if (mbp.TemplateID.Value == 0)
            {   //还是文档约定的id错误
                continue;
            }

            if (mbp.EquipHero.Value > 0)
            {   //已装备
                continue;
            }

            if (mbp.GoldCost.Value > 0)
            {   //被提取了
                continue;
            }

            if (mbp.StrengthLevel.Value > 1)
            {   //等级超过了1级
                continue;
            }

            var mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID.Value);
            if (mentalBookStruct.MentalRankValue != mentalRank)
            {   //品质不同
                continue;
            }

            listResult.Add(mbp);
        }

        if (sort)
        {
            listResult.Sort(AllWndInstance.Instance.UIServantEquipMainInstance.SortByRank);
        }

        return listResult;
    }

    /// <summary>
    /// Linear search by instance MentalID. It returns the first match, or null when no owned book
    /// has that ID.
    /// </summary>
    public ReceiveDataMentalBookProperty GetEquipMentalPropertyByID(uint equipMentalID)
    {
        foreach (var v in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            var mbp = v.Value.Property;
            if (mbp.MentalID.Value == equipMentalID)
            {
                return mbp;
            }
        }

        return null;
    }

    public MentalBookStruct GetMbs(MentalBookProperty mbp)
    {
        return ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
    }

    public void RemoveEventListener()
    {
        Comp.RemoveEventListener();
    }

    /// <summary>
    /// Returns true at the first reason found, checked in this order. First, any equipped book can
    /// be upgraded. Then, for each slot the player's level unlocks, either the equipped book has a
    /// better replacement, or an empty slot has an unequipped book for the property the hero
    /// template assigns to it. An empty template or a locked mind-book feature gives false.
    /// </summary>
    public bool hasTip(ServantInPlayerProperty servantInPlayerProperty)
    {
        if (servantInPlayerProperty.TemplateID == 0)
        {
            return false;
        }

        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MENTAL_BOOK, false))
        {
            return false;
        }

        // This upgrade pass covers every slot whatever the player's level, unlike the replacement
        // pass below.
        for (int i = 0; i < MAX_SLOT_COUNT; ++i)
        {
            var slot = servantInPlayerProperty.HeroMentalBookList[i];
            if (slot.MentalID > 0)
            {
                MentalBookProperty equipedMbp = LocalPlayerControler.Instance.GetMentalBookProperty((uint)slot.MentalID);
                if (CanUpgrade(equipedMbp))
                {
                    return true;
                }
            }
        }

        var heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        for (int i = 0; i < MAX_SLOT_COUNT; ++i)
        {
            // MentalBookLevelLimit holds the player level needed for each slot index. Slots above
            // the player's level are left out of replacement tips.
            if ((int)Player.LocalPlayer.Property.Level < ConstValue.MentalBookLevelLimit.Value[i])
            {
                continue;
            }
            var slot = servantInPlayerProperty.HeroMentalBookList[i];
            if (slot.MentalID > 0)
            {
                MentalBookProperty equipedMbp = LocalPlayerControler.Instance.GetMentalBookProperty((uint)slot.MentalID);
                if (HasBetterMental(equipedMbp))
                {
                    return true;
                }
            }
            else
            {
                // For an empty slot, the hero template's entry at the same index says which
                // property the slot takes.
                var heroMentalBookProperty = heroStruct.MentalBookPropertyList[i];
                if (GetMentalListByPropertyId((int)heroMentalBookProperty.PropertyID, false).Count > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public ReceiveDataServantInPlayerProperty currentServantProperty
    {
        get
        {
            return LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(currentRoleID);
        }
        private set { }
    }

    public bool ValidServantHasTip()
    {
        // Only the top MAX_SLOT_COUNT / 2 = 4 servants by fight power are checked, and any one of
        // them with a tip is enough.
        var topList = AllWndInstance.Instance.UIServantWndInstance.TopFightPowerServantList(MAX_SLOT_COUNT / 2);
        foreach (var v in topList)
        {
            var servantProperty = v.Value;
            if (hasTip((ServantInPlayerProperty)servantProperty))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Checks run in this order: team level, max level, gold, then each cost item. Cost nodes with
    /// a zero ID or zero count are ignored. Example: a node that needs 3 of an item the player
    /// holds 2 of makes the book not upgradeable.
    /// </summary>
    public bool CanUpgrade(MentalBookProperty targetMbp)
    {
        if (isTeamLevelLimit(targetMbp))
        {
            return false;
        }

        if (isReachMaxLevel(targetMbp))
        {
            return false;
        }

        var mbluStruct = GetUpgradeNode(targetMbp);

        if (Player.LocalPlayer.Property.JinBi.Value < mbluStruct.NeedGold)
        {
            return false;
        }

        for (int k = 0; k < mbluStruct.CostItemNodeList.Length; ++k)
        {
            var costItemNode = mbluStruct.CostItemNodeList[k];
            if (costItemNode.ItemID > 0 &&
                costItemNode.ItemCount > 0 &&
                costItemNode.ItemCount > LocalPlayerControler.Instance.GetItemCount((uint)costItemNode.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM))
            {   //材料不足
                return false;
            }
        }

        return true;
    }

    public bool isTeamLevelLimit(MentalBookProperty mentalBookProperty, bool popTip = false)
    {
        var mbs = ViSealedDB<MentalBookStruct>.Data(mentalBookProperty.TemplateID);
        // The level-up row is keyed by the book's current strength level, and its NeedTeamlevel is
        // compared with the player's level. With popTip, the touch-notice window is opened and
        // shown a message formatted with the needed level.
        var mbls = ViSealedDB<MentalBookLevelUpStruct>.Data(mentalBookProperty.StrengthLevel);
        var needTeamlevel = mbls.NeedTeamlevel;
        if (needTeamlevel > LocalPlayerControler.Instance.LocalPlayer.Property.Level.Value)
        {   //战队等级限制
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(533).Name, needTeamlevel));
            }

            return true;
        }

        return false;
    }

    public bool isReachMaxLevel(MentalBookProperty mentalBookProperty, bool popTip = false)
    {
        var mbs = ViSealedDB<MentalBookStruct>.Data(mentalBookProperty.TemplateID);

        // A book at or above its template's MentalMaxLevel counts as maxed. popTip raises a fixed
        // notice.
        if (mentalBookProperty.StrengthLevel >= mbs.MentalMaxLevel)
        {
            if (popTip)
            {
                Notice.pop(1617);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Level-up rows are keyed by current strength level and hold one node per rank, indexed by
    /// rank minus one. For example, a rank-4 book at level 7 reads row 7, node index 3.
    /// </summary>
    public MentalBookLevelUpStruct.MentalBookRankNode GetUpgradeNode(MentalBookProperty mbp)
    {
        var mbls = ViSealedDB<MentalBookLevelUpStruct>.Data(mbp.StrengthLevel);
        var mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);
        var mbrn = mbls.MentalBookRankNodeList[mbs.MentalRankValue - 1];

        return mbrn;
    }

    /// <summary>
    /// Highest level reachable now. This is the ID of the first level-up row, scanning from index
    /// 1, that needs more team level than the player has, capped by the book's max. If every row is
    /// reachable the result is the book's max level, or 1 without a book.
    /// </summary>
    public int GetMentalUpgradeLevelLimit(MentalBookStruct mbs)
    {
        int levelByTeamLevel = mbs != null ? mbs.MentalMaxLevel : 1;
        var allMbls = ViSealedDB<MentalBookLevelUpStruct>.Datas;
        for (int i = 1, icnt = allMbls.Count; i < icnt; ++i)
        {
            var mbls = allMbls[i];
            if (mbls.NeedTeamlevel > Player.LocalPlayer.Property.Level.Value)
            {
                levelByTeamLevel = mbls.ID;
                break;
            }
        }
        if (mbs != null)
        {
            return Math.Min(levelByTeamLevel, mbs.MentalMaxLevel);
        }
        else
        {
            return levelByTeamLevel;
        }
    }

    /// <summary>
    /// Scans color rows with IDs from 1 to the table's count minus 1 and returns the first whose
    /// Rank matches, or null if none does.
    /// </summary>
    private ColorStruct getMentalColorStruct(int mentalRank)
    {
        for (int i = 1, icnt = ViSealedDB<ColorStruct>.Datas.Count; i < icnt; ++i)
        {
            var colorStruct = getColorStruct(i);
            if (colorStruct.Rank == mentalRank)
            {
                return colorStruct;
            }
        }

        return null;
    }

    private ColorStruct getColorStruct(int colorID)
    {
        return ViSealedDB<ColorStruct>.Data(colorID);
    }

    /// <summary>
    /// Returns an opening NGUI color tag "[F]" built from the rank's format string F, or an empty
    /// string when no color row has that rank.
    /// </summary>
    public string GetFontColor(int rank)
    {
        var colorStruct = getMentalColorStruct(rank);
        if (colorStruct != null)
        {
            return string.Format("[{0}]", colorStruct.ColorFormatStr);
        }
        else
        {
            return string.Empty;
        }
    }
}
