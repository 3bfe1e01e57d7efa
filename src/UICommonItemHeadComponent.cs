/*
 * Draws one slot for an item, hero, equipment piece, mental book or weapon as an NGUI icon tile.
 * The tile has a rank-colored frame, an icon, stars, a count, level labels, fragment badges and
 * hint tips. Callers use the static CreateItemGameObject or createItemList helpers, which clone a
 * lazily loaded prefab, call Init to hide every part, optionally turn on tips, then call SetData.
 * SetData looks the template up in the ViSealedDB tables, fills _iconName, _rank, _star and
 * _itemName, caches the ColorStruct for the rank, and passes control to initView. initView either
 * draws at once through initRoleView or initItemView, or starts an asynchronous texture load whose
 * callback ends in initItemView. Both renderers read the state SetData left behind, so SetIsDead,
 * SetShowRankBGAndLevelLabel and SetAsynLoadItemIcon must be called before SetData to have any
 * effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICommonItemHeadComponent : MonoBehaviour
{
    /// <summary>
    /// Every reference below is dereferenced without a null check by Init and by the render
    /// methods, so each one must be assigned on the prefab; a missing one throws on the first Init.
    /// </summary>
    [Header("UI元素")]
    /// <summary>
    /// 星星父节点
    /// </summary>
    [SerializeField]
    public UIGrid m_StarGrid;
    /// <summary>
    /// 星星prefab
    /// </summary>
    [SerializeField]
    public GameObject m_StarPrefab;
    /// <summary>
    /// 品阶底图
    /// </summary>
    [SerializeField]
    public UISprite m_ItemRankBg;
    /// <summary>
    /// 静态图片
    /// </summary>
    [SerializeField]
    public UITexture m_IconTexture;
    /// <summary>
    /// 动态图片
    /// </summary>
    [SerializeField]
    public UISprite m_IconSprite;
    /// <summary>
    /// 道具数量label
    /// </summary>
    [SerializeField]
    public UILabel m_ItemCountLabel;
    /// <summary>
    /// 碎片前景
    /// </summary>
    [SerializeField]
    public UISprite m_SuiPianForeground;
    /// <summary>
    /// 碎片符号.
    /// </summary>
    [SerializeField]
    public UISprite m_SuiPianSymbole;
    /// <summary>
    /// 碎片八重天职业标志
    /// </summary>
    [SerializeField]
    public UISprite m_SuiPianRoleType;
    /// <summary>
    /// 心法玄功标志
    /// </summary>
    [SerializeField]
    public UISprite m_MentalSuit;
    /// <summary>
    /// 道具强化等级（装备强化，心法强化)
    /// </summary>
    [SerializeField]
    public UILabel m_ItemLevelLabel;

    /// <summary>
    /// 角色等级 
    /// </summary>
    [SerializeField]
    public UILabel m_RoleLevelLabel;

    /// <summary>
    /// 特效
    /// </summary>
    [SerializeField]
    public GameObject m_EffectObject;

    /// <summary>
    /// 出战角色选中高亮
    /// </summary>
    [SerializeField]
    public UISprite m_AlreadyChoose;
    /// <summary>
    /// 龙纹马标识
    /// </summary>
    [SerializeField]
    public UISprite m_DefinitionType;

    /// <summary>
    /// Container toggled on whenever stars are built. Init and Start do nothing else with it, and
    /// neither branch that hides the star grid turns it back off.
    /// </summary>
    [SerializeField]
    public GameObject m_Star;
    /// <summary>
    /// 碎片符号
    /// </summary>
    [SerializeField]
    public GameObject m_SuiPian;
    /// <summary>
    /// 盒子碰撞
    /// </summary>
    [SerializeField]
    public BoxCollider m_BoxCollider;

    /// <summary>
    /// 装备等级（装备强化)
    /// </summary>
    [SerializeField]
    private UILabel m_EquipUpgradeLabel;

    /// <summary>
    /// 提示
    /// </summary>
    [SerializeField]
    private GameObject TipContainer;

    /// <summary>
    /// 提示文本
    /// </summary>
    [SerializeField]
    private UILabel TipLabel;

    /// <summary>
    /// 物品名称
    /// </summary>
	[SerializeField]
	public UILabel m_ItemNameLabel;

    /// <summary>
    /// 玩家等级
    /// </summary>
    [SerializeField]
    private GameObject m_ItemPlayerBg;

    /// <summary>
    /// 英雄特殊标志
    /// </summary>
    [SerializeField]
    private UISprite m_HeroSpecialType;

    /// <summary>
    /// 道具类型
    /// </summary>
    private GameItemType _itemType = GameItemType.GAME_ITEM_TYPE_ERROR;

    /// <summary>
    /// Invoked by OnClickItem before the servant view window gets its data. SetFromWnd replaces it
    /// only when it is given a non-null callback.
    /// </summary>
    public OnCheckViewCallBack onCheckViewCallBack;

    /// <summary>
    /// An empty value disables hero-view clicks. OnClickItem returns immediately while this is
    /// empty, and SetFromWnd leaves it unchanged when it refuses the call.
    /// </summary>
    private string checkViewFromWndName = string.Empty;

    /// <summary>
    /// Passed unchanged to the servant view window together with _itemId when the tile is clicked.
    /// </summary>
    private List<ServantInPlayerProperty> checkServantList;

    /// <summary>
    /// Shared by every instance. InstantiateGO loads it once, deactivates it and parents it under
    /// the window root, so every clone starts inactive until initView activates it.
    /// </summary>
    public static GameObject UIItemHeadPrefab = null;

    /// <summary>
    /// Controls whether the tile draws normally or locked. When false, the icon uses GreyMat, the
    /// frame and hero sprite are tinted green, and heroes and weapons are forced to rank 1 with no
    /// stars. Changing it through IsOpen redraws the tile.
    /// </summary>
    private bool _isOpen;



    /// <summary>
    /// Read only by initRoleView, where it swaps every hero star to the "XingQuSe" sprite. It has
    /// to be set through SetIsDead before SetData runs.
    /// </summary>
    private bool _isDead;


    /// <summary>
    /// Stores the raw count from SetData. Counts of 1 or less never show a label, because SetData
    /// clears _showCount and each count branch requires a value above 1.
    /// </summary>
    private int _itemCount = 1;
    /// <summary>
    /// 数量是否显示
    /// </summary>
    private bool _showCount;
    /// <summary>
    /// 道具id
    /// </summary>
    private int _itemId;

    /// <summary>
    /// 级别
    /// </summary>
    private int _level;

    /// <summary>
    /// 星级
    /// </summary>
    private int _star;

    /// <summary>
    /// 品阶
    /// </summary>
    private int _rank;

    /// <summary>
    /// icon名
    /// </summary>
    private string _iconName;


    /// <summary>
    /// When true, SetData attaches or reuses a UIItemTipPanelComponent and enables this object's
    /// BoxCollider. The static creator sets it before SetData for this reason.
    /// </summary>
    private bool _hasTips;

    /// <summary>
    /// Row looked up by the color rank at the end of SetData. Its Icon names the frame sprite, its
    /// Rank feeds the star and fragment sprite names, and its ColorFormatStr colors the name label.
    /// It stays stale if SetData returns early on a table error.
    /// </summary>
    private ColorStruct _colorStruct;


    /// <summary>
    /// Defaults to true. When false, the frame and item level label stay hidden, and
    /// ShowBetterMentalTipView never shows its tip.
    /// </summary>
    private bool isShowRankBGAndLevelLabel = true;
    /// <summary>
    /// Chooses between ResourceModule.AsynLoadAsset with a callback and direct assignment of
    /// textureName in initView. Hero tiles and hero-chip tiles ignore it because they use sprites.
    /// </summary>
    private bool isAsynLoadItemIcon = true;
    /// <summary>
    /// A value of 0 means no load is pending. Any other value is the handle returned by
    /// AsynLoadAsset. initView and OnDestroy cancel it, so a slow load cannot draw over a newer
    /// icon or reach a destroyed tile, and the callback resets it to 0.
    /// </summary>
    private uint asynLoadAvatarID; //加载的道具ID，为了区分每次加载

    /// <summary>
    /// Copied from SetData. For equipment and weapons, a value above 0 shows the upgrade label,
    /// formatted with text entry 3032.
    /// </summary>
    private int _upgradeLevel;
    // The item came in while its place in the bag was full (battle result drops).
    private bool _fullJar;

    /// <summary>
    /// Set by the hero branch of SetData only when the id is above 0. It is never cleared, so it
    /// keeps the last hero shown.
    /// </summary>
    public HeroStruct heroStruct = null;
    /// <summary>
    /// Set by the item branch of SetData and never cleared by the other branches. initView and
    /// ShowRankItemTip therefore check _itemType as well, or rely on the item branch having run.
    /// </summary>
    public ItemStruct itemStruct = null;

    /// <summary>
    /// Filled by each SetData branch and cleared by Init. UpdateNameView shows it wrapped in the
    /// rank color, so it should be called after SetData.
    /// </summary>
    private string _itemName;

    public static GameObject UIItemInfoPanel;

    /// <summary>
    /// Lazily created once and shared by every tile and by SetSkillIconTexture. It is the
    /// locked-state material applied to icon textures.
    /// </summary>
    private static Material _greyMat = null;

    public static Material GreyMat
    {
        get
        {
            // The material is built on first access from the named shader and reused for the rest
            // of the process.
            if (_greyMat == null)
            {
                Shader shader = Shader.Find("Unlit/Transparent Greyed");
                _greyMat = new Material(shader);
            }
            return _greyMat;
        }
    }

    private static Material _normalMat = null;
    /// <summary>
    /// Shared counterpart of GreyMat, used for open tiles and open skill icons. It is created
    /// lazily on first access in the same way.
    /// </summary>
    public static Material NormalMat
    {
        get
        {
            if (_normalMat == null)
            {
                Shader shader = Shader.Find("Unlit/Transparent Colored");
                _normalMat = new Material(shader);
            }
            return _normalMat;
        }
    }
    #region GetSetMethod
    /// <summary>
    /// 模板id
    /// </summary>
    public int TemplateID
    {
        // Returns the id from the last SetData call, which is 0 before any call.
        get
        {
            return _itemId;
        }
    }

    /// <summary>
    /// 数量
    /// </summary>
    public int Count
    {
        // Returns the raw count passed to SetData, even when it is too small to show a label.
        get
        {
            return _itemCount;
        }
    }
    #endregion

    #region UnityMethod
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Cancels any pending icon load so the load callback does not run against a destroyed tile.
    /// initItemView also guards against that case with its this == null check.
    /// </summary>
    void OnDestroy()
    {
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }
    }
    #endregion

    #region Init

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //隐藏
        m_StarPrefab.SetActive(false);
        // Init hides every visual part and disables the collider, so the renderers only switch on
        // what a given item type needs. It also clears _itemName so a reused tile cannot show a
        // stale name.
        m_EffectObject.SetActive(false);
        m_Star.SetActive(false);
        m_SuiPian.SetActive(false);
        m_StarGrid.gameObject.SetActive(false);
        m_ItemRankBg.gameObject.SetActive(false);
        m_IconTexture.gameObject.SetActive(false);
        m_IconSprite.gameObject.SetActive(false);
        m_ItemCountLabel.gameObject.SetActive(false);
        m_SuiPianForeground.gameObject.SetActive(false);
        m_SuiPianSymbole.gameObject.SetActive(false);
        m_SuiPianRoleType.gameObject.SetActive(false);
        m_MentalSuit.gameObject.SetActive(false);
        m_ItemLevelLabel.gameObject.SetActive(false);
        m_RoleLevelLabel.gameObject.SetActive(false);
        m_AlreadyChoose.gameObject.SetActive(false);
        m_DefinitionType.gameObject.SetActive(false);
        m_EquipUpgradeLabel.gameObject.SetActive(false);
        m_BoxCollider.enabled = false;
        m_ItemNameLabel.gameObject.SetActive(false);
        m_ItemPlayerBg.SetActive(false);
        _itemName = string.Empty;
    }
    #endregion

    /// <summary>
    /// Turns the serialized collider on or off directly. SetFromWnd, DelegateOnClick and
    /// SetEnableTips also change collider state, so the last call wins.
    /// </summary>
    public void EnableBoxCollider(bool value)
    {
        m_BoxCollider.enabled = value;
    }
    /// <summary>
    /// 更新道具强化等级显示。
    /// </summary>
    /// <param name="strengthLevel"></param>
    public void UpdateStrengthLevelView(GameItemType itemType, int strengthLevel)
    {
        // Strength level 1 or lower hides the label. For example, 1 hides it and 3 shows "3".
        if (strengthLevel > 1)
        {
            m_ItemLevelLabel.gameObject.SetActive(true);
            m_ItemLevelLabel.text = strengthLevel.ToString();
        }
        else
        {
            m_ItemLevelLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新道具提升等级显示。
    /// </summary>
    /// <param name="itemType"></param>
    /// <param name="upgradeLevel"></param>
    public void UpdateUpgradeLevelView(GameItemType itemType, int upgradeLevel)
    {
        // Any positive value shows the label, filled into the {0} slot of text entry 3032.
        if (upgradeLevel > 0)
        {
            m_EquipUpgradeLabel.gameObject.SetActive(true);
            m_EquipUpgradeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3032).Name, upgradeLevel);
        }
        else
        {
            m_EquipUpgradeLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新道具星级。
    /// </summary>
    /// <param name="starLevel"></param>
    public void UpdateStarLevelView(GameItemType itemType, int starLevel)
    {
        // Stores the new star count so later redraws through initItemView rebuild the same number
        // of stars.
        _star = starLevel;
        // Destroys the old star children first. Walking from the last index means destroying a
        // child cannot shift the index of a child still to be visited.
        for (int i = m_StarGrid.gameObject.transform.childCount - 1; i > -1; --i)
        {
            GameObject ob = m_StarGrid.gameObject.transform.GetChild(i).gameObject;
            NGUITools.Destroy(ob);
        }
        if (_star > 0)
        {
            m_StarGrid.gameObject.SetActive(true);
            m_Star.SetActive(true);
            for (int i = 0; i < _star; i++)
            {
                // Each star is a fresh clone of the hidden template prefab. It is activated
                // explicitly because the template itself was turned off in Init.
                GameObject go = NGUITools.AddChild(m_StarGrid.gameObject, m_StarPrefab);
                UISprite sprite = go.GetComponent<UISprite>();
                sprite.spriteName = "Xing";
                go.SetActive(true);
            }
            // Lays the new stars out in the grid after they have been added.
            m_StarGrid.Reposition();
        }
        else
        {
            m_StarGrid.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示英雄缘分提示
    /// </summary>
    /// <param name="servantTemplateId"></param>
    public void ShowFriendShipView(int servantTemplateId)
    {
        // The tip is hidden first, so it stays hidden unless a matching partner hero is found.
        TipContainer.SetActive(false);
        // Looks up the friendship record that involves this hero. A null result leaves the tip
        // hidden.
        FriendshipStruct friendship = AllWndInstance.Instance.RalationShipInstance.GetHeroHasRalation(servantTemplateId);
        if (friendship != null)
        {
            // Checks exactly the first two nodes of the friendship list and skips the node that is
            // the hero itself. The tip is shown if the player owns the other hero. For example,
            // showing hero 12 with nodes 12 and 40 checks only hero 40.
            for (int i = 0; i < 2; i++)
            {
                if (friendship.FriendHeroNodeList[i].FriendHero.Value == servantTemplateId)
                {
                    continue;
                }
                if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(friendship.FriendHeroNodeList[i].FriendHero.Value) != null)
                {
                    TipContainer.SetActive(true);
                    TipLabel.text = ViSealedDB<UITextStruct>.GetData(105300).Name;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 比当前心法好的提示。
    /// </summary>
    public void ShowBetterMentalTipView(int servantTemplateId = 0)
    {
        // Only mental-book tiles are handled; every other type returns without touching the tip.
        if (_itemType != GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            return;
        }

        // Reads the book template from _itemId, so SetData must already have run for this book.
        MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(_itemId);
        // The tip needs three things: an open tile, a visible frame, and IsBatterMental reporting
        // a servant slot this book would fill or improve. A servantTemplateId of 0 checks the
        // servants returned by TopFightPowerServantList(3).
        if (_isOpen && isShowRankBGAndLevelLabel && IsBatterMental(mentalBookStruct, servantTemplateId))
        {
            TipContainer.SetActive(true);
            TipLabel.text = ViSealedDB<UITextStruct>.GetData(105330).Name;
        }
        else
        {
            TipContainer.SetActive(false);
        }
    }

    /// <summary>
    /// 在英雄碎片上显示英雄独特而才类型icon
    /// </summary>
    public void ShowHeroSpecialTypeIcon()
    {
        // Treats _itemId as a hero template id and shows the HeroSpecialType sprite for that hero,
        // such as "HeroSpecialType_2" for type 2.
        m_HeroSpecialType.gameObject.SetActive(true);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(_itemId);
        m_HeroSpecialType.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
    }

    /// <summary>
    /// 显示道具的名称
    /// </summary>
    public void UpdateNameView()
    {
        // Uses NGUI color markup: the rank's color string wraps the name and "[-]" ends the color.
        // The result depends on _colorStruct and _itemName from the last SetData call.
        m_ItemNameLabel.gameObject.SetActive(true);
        m_ItemNameLabel.text = string.Format("[{0}]{1}[-]", _colorStruct.ColorFormatStr, _itemName);
    }
    
    
    /// <summary>
    /// 炼妖壶提示检查。
    /// </summary>
    public void ShowRankItemTip()
    {
        // The tip is hidden first, so it shows only when the last item set through the item branch
        // is of type ITEM_TYPE_HERO_RANK. Its text is entry 105310.
        TipContainer.SetActive(false);
        if (itemStruct != null && itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_RANK)
        {
            TipContainer.SetActive(true);
            TipLabel.text = ViSealedDB<UITextStruct>.GetData(105310).Name;
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="itemType">道具类型</param>
    /// <param name="itemId">道具id</param>
    /// <param name="isOpen">道具是否开启</param>
    /// <param name="rank">品阶</param>
    /// <param name="itemCount">道具数量</param>
    /// <param name="star">星星</param>
    /// <param name="level">道具等级</param>
    public void SetData(
            GameItemType itemType,
            int itemId = 0,
            bool isOpen = true,
            int rank = -1,
            int itemCount = 1,
            int star = 0,
            int level = 0,
            bool showCount = false,
            bool effect = false,
            int upgradeLevel = 0,
            bool fullJar = false)
    {
        // The upgrade level and the bag-full flag are stored first, before any early return.
        _upgradeLevel = upgradeLevel;
        _fullJar = fullJar;
        _itemType = itemType;
        // An ERROR type is treated as a plain item, so the default parameter cannot send the tile
        // into the hiding default branch.
        if (_itemType == GameItemType.GAME_ITEM_TYPE_ERROR)
        {
            _itemType = GameItemType.GAME_ITEM_TYPE_ITEM;
        }
        // The effect is only ever turned on here. A later call with effect false leaves a previous
        // effect visible.
        if (effect)
        {
            m_EffectObject.SetActive(true);
        }
        this._showCount = showCount;
        this._itemId = itemId;
        this._itemCount = itemCount;
        // Counts of 1 or less force the count flag off whatever the caller passed.
        if (this._itemCount <= 1)
        {
            this._showCount = false;
        }
        this._isOpen = isOpen;
        this._level = level;
        this._star = star;

        // Parts that only some types show are reset here, so reusing a tile for another type does
        // not leave badges from the previous item.
        m_ItemCountLabel.gameObject.SetActive(false);
        m_EquipUpgradeLabel.gameObject.SetActive(false);
        m_MentalSuit.gameObject.SetActive(false);
        m_SuiPian.SetActive(false);

        m_ItemPlayerBg.SetActive(false);
        m_HeroSpecialType.gameObject.SetActive(false);
        m_RoleLevelLabel.gameObject.SetActive(false);

        //装备开启数字并品阶色级道具名称以及央视
        switch (_itemType)
        {
            //道具
            case GameItemType.GAME_ITEM_TYPE_ITEM:
                m_ItemRankBg.gameObject.SetActive(true);
                // A missing item row logs an error and returns before _colorStruct and initView
                // are updated, so the tile keeps its previous look.
                itemStruct = ViSealedDB<ItemStruct>.GetData(_itemId);
                if (itemStruct == null)
                {
                    HayDebug.LogError("配表错误:::::类型:::" + _itemType + "::道具id::" + _itemId);
                    return;
                }
                // Hero chips take the hero's icon; see GetItemShowIcon.
                _iconName = GetItemShowIcon(itemStruct);
                // Converts the table rank into a ColorStruct id, which falls back to 1 when no row
                // matches.
                _rank = ConvertRankToColorRank(itemStruct.m_ItemRank);

                if (_itemCount > 1)
                {
                    m_ItemCountLabel.gameObject.SetActive(true);
                    // Item counts use _GetValueStr, so counts of a million or more are shortened.
                    m_ItemCountLabel.text = _GetValueStr((uint)_itemCount);
                }
                _itemName = itemStruct.Name;
                break;
            //角色
            case GameItemType.GAME_ITEM_TYPE_HERO:
                m_ItemRankBg.gameObject.SetActive(true);
                
                if (_itemId > 0)
                {
                    // Data is called without a null check, so an unknown hero id fails at the next
                    // line. An id of 0 or less skips the branch and keeps any previous _iconName.
                    heroStruct = ViSealedDB<HeroStruct>.Data(_itemId);
                     _iconName = heroStruct.IconName;
                    // A negative star value means the table's StarValue is used. Zero stars on an
                    // open tile shows the player-level background instead.
                    if (star < 0)
                    {
                        _star = heroStruct.StarValue;
                    }
                    else if (star == 0 && isOpen)
                    {
                        m_ItemPlayerBg.SetActive(true);
                    }
                    // A locked hero always draws with color rank 1 and no stars. An open hero's
                    // rank comes from ServantShowRank applied to its star count.
                    if (!isOpen)
                    {
                        _rank = 1;
                        _star = 0;
                    }
                    else
                    {
                        _rank = ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(_star));
                    }
                    _itemName = heroStruct.Name;
                }
                break;
            //装备
            case GameItemType.GAME_ITEM_TYPE_EQUIP:
                m_ItemRankBg.gameObject.SetActive(true);
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.GetData(_itemId);
                if (equipStruct == null)
                {
                    HayDebug.LogError("配表错误:::::类型:::" + _itemType + "::道具id::" + _itemId);
                    return;
                }
                _iconName = equipStruct.Icon;
                // A positive rank argument overrides the table rank. The list builders pass 0, so
                // they always get the table rank.
                if (rank > 0)
                {
                    _rank = ConvertRankToColorRank(rank);
                }
                else
                {
                    _rank = ConvertRankToColorRank(equipStruct.EquipRankValue);
                }
                // Equipment shows a count only when the caller asked for it, and shows it as the
                // plain number.
                if (showCount && _itemCount > 1)
                {
                    m_ItemCountLabel.gameObject.SetActive(true);
                    m_ItemCountLabel.text = _itemCount.ToString();
                }
                if (_upgradeLevel > 0)
                {
                    m_EquipUpgradeLabel.gameObject.SetActive(true);
                    m_EquipUpgradeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3032).Name, _upgradeLevel);
                }
                _itemName = equipStruct.Name;
                break;
            //心法
            case GameItemType.GAME_ITEM_TYPE_MENTAL:
                // The mental badge is always shown. It is tinted white when open and green when
                // locked, matching the frame tint used in initItemView.
                m_MentalSuit.gameObject.SetActive(true);
                if (_isOpen)
                {

                    m_MentalSuit.color = UnityEngine.Color.white;
                }
                else
                {
                    m_MentalSuit.color = UnityEngine.Color.green;
                }
                // Both the frame and the level label follow the show-frame flag. initItemView
                // later hides the level label again unless the level is above 1.
                m_ItemRankBg.gameObject.SetActive(isShowRankBGAndLevelLabel);
                m_ItemLevelLabel.gameObject.SetActive(isShowRankBGAndLevelLabel);
                MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.GetData(_itemId);
                if (mentalBookStruct == null)
                {
                    HayDebug.LogError("配表错误:::::类型:::" + _itemType + "::道具id::" + _itemId);
                    return;
                }

                _iconName = mentalBookStruct.IconName;
                _rank = ConvertRankToColorRank(mentalBookStruct.MentalRankValue);
                
                if (_itemCount > 1)
                {
                    m_ItemCountLabel.gameObject.SetActive(true);
                    m_ItemCountLabel.text = _GetValueStr((uint)_itemCount);
                }
                _itemName = mentalBookStruct.Name;
                break;
            case GameItemType.GAME_ITEM_TYPE_WEAPON://神器
                m_ItemRankBg.gameObject.SetActive(true);
                // The weapon icon is borrowed from the item used as its first compose requirement.
                // A missing weapon row or a missing item row logs an error and returns early.
                MagicStruct magicStruct = ViSealedDB<MagicStruct>.Data(_itemId);
                ItemStruct iStruct = magicStruct != null ? ViSealedDB<ItemStruct>.Data((int)magicStruct.ComposeNeedList[0].ItemID) : null;
                if (magicStruct == null || iStruct == null)
                {
                    HayDebug.LogError("配表错误:::::类型:::" + _itemType + "::神器id::" + _itemId);
                    return;
                }
                _iconName = iStruct.m_ItemIcon;                
                if (!isOpen)
                {
                    _rank = 1;
                    _star = 0;
                }
                else
                {
                    // Every five stars raise the rank by one, starting from table rank 4, and the
                    // displayed stars cycle 1 to 5. For example, star 7 gives rank (6/5)+4 = 5 and
                    // shows (6%5)+1 = 2 stars. Star 5 gives rank 4 with 5 stars. Star 0 gives rank
                    // 4 with 0 stars, because C# division and remainder truncate toward zero.
                    _rank = ConvertRankToColorRank((star - 1) / 5 + 4);
                    _star = ((star - 1) % 5) + 1;
                }
                if (showCount && _itemCount > 1)
                {
                    m_ItemCountLabel.gameObject.SetActive(true);
                    m_ItemCountLabel.text = _itemCount.ToString();
                }
                if (_upgradeLevel > 0)
                {
                    m_EquipUpgradeLabel.gameObject.SetActive(true);
                    m_EquipUpgradeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3032).Name, _upgradeLevel);
                }
                _itemName = magicStruct.Name;
                break;
            default:
                // Unknown types hide the whole tile. Execution still continues to the color lookup
                // and initView.
                this.gameObject.SetActive(false);
                break;
        }

        // Caches the color row for the chosen rank. initView and the renderers read it instead of
        // the rank number.
        _colorStruct = ViSealedDB<ColorStruct>.Data(_rank);
        if (_hasTips)
        {
            // The tip component is added only once per object and initialized when first added.
            // SetData is passed the original arguments, not the adjusted copies.
            UIItemTipPanelComponent tipPanel = transform.GetComponent<UIItemTipPanelComponent>();
            if (tipPanel == null)
            {
                tipPanel = transform.gameObject.AddComponent<UIItemTipPanelComponent>();
                tipPanel.init();
            }
            BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
            tipPanel.SetData(_itemType, itemId,itemCount, 0);
        }
 
        // Drawing happens last, after every piece of state it reads has been set.
        initView();
    }

    private void initView()
    {
        // Without an icon name nothing is drawn, and the object is not reactivated.
        if (string.IsNullOrEmpty(_iconName))
        {
            return;
        }
        m_IconTexture.gameObject.SetActive(false);
        m_IconSprite.gameObject.SetActive(false);
        TipContainer.SetActive(false);

        // Cancels a load that is still running for the previous icon, so its callback cannot
        // overwrite the new one.
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }


        string path = SysInfosVars.GetPNGFileName(_iconName);
        // Heroes use an atlas sprite named with the "UINPCFANG_" prefix, and initRoleView draws
        // them at once.
        if (this._itemType == GameItemType.GAME_ITEM_TYPE_HERO)
        {
            m_IconSprite.gameObject.SetActive(true);
            path = SysInfosVars.GetPNGFileName(string.Format("UINPCFANG_{0}", _iconName));
            initRoleView();
        }
        else if (this._itemType == GameItemType.GAME_ITEM_TYPE_ITEM && itemStruct != null && itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)//小碎片
        {
            // Hero chips also use the "UINPCFANG_" sprite with the hero's icon name and draw
            // immediately through initItemView.
            m_IconSprite.gameObject.SetActive(true);
            m_IconSprite.spriteName = string.Format("UINPCFANG_{0}", _iconName);
            initItemView();
        }
        else if (isAsynLoadItemIcon)
        {
            // The five-argument initItemView runs when the texture arrives. Until then the texture
            // stays hidden and the handle is kept for cancelling.
            asynLoadAvatarID = ResourceModule.AsynLoadAsset(path, ResType.T_UIDynamicTexture, initItemView, false);
        }
        else
        {
            m_IconTexture.gameObject.SetActive(true);
            m_IconTexture.textureName = path;
            initItemView();
        }
        // Activation is needed because clones of the inactive prefab start hidden. The object is
        // activated even while an asynchronous load is still pending.
        this.gameObject.SetActive(true);
    }
    private void initRoleView()
    {
        // Unity's overloaded equality makes this true for a destroyed component, so redraws on a
        // destroyed tile are skipped.
        if (this == null)
        {
            return;
        }
        // Open and locked heroes use the same sprite and frame; only the tint differs, white or
        // green.
        if (this._isOpen)
        {
            m_IconSprite.spriteName = string.Format("UINPCFANG_{0}", _iconName);
            m_ItemRankBg.color = UnityEngine.Color.white;
            m_ItemRankBg.spriteName = _colorStruct.Icon;
            m_IconSprite.color = UnityEngine.Color.white;
        }
        else
        {
            m_IconSprite.spriteName = string.Format("UINPCFANG_{0}", _iconName);
            m_ItemRankBg.color = UnityEngine.Color.green;
            m_ItemRankBg.spriteName = _colorStruct.Icon;
            m_IconSprite.color = UnityEngine.Color.green;
        }
        // The star rebuild walks from the last child so destroying children does not skip any of
        // them.
        for (int i = m_StarGrid.gameObject.transform.childCount - 1; i > -1; --i)
        {
            GameObject ob = m_StarGrid.gameObject.transform.GetChild(i).gameObject;
            NGUITools.Destroy(ob);
        }
        if (_star > 0)
        {
            m_StarGrid.gameObject.SetActive(true);
            m_Star.SetActive(true);
            // The number of star objects comes from ServantShowStar, not from _star directly. Each
            // star sprite is either the dead sprite or "xing_" followed by the color row's Rank.
            int starNum = AllWndInstance.Instance.UIServantWndInstance.ServantShowStar(_star);
            for (int i = 0; i < starNum; i++)
            {
                GameObject go = NGUITools.AddChild(m_StarGrid.gameObject, m_StarPrefab);
                UISprite sprite = go.GetComponent<UISprite>();
                if (_isDead)
                {
                    sprite.spriteName = "XingQuSe";
                }
                else
                {
                    sprite.spriteName = string.Format("xing_{0}", _colorStruct.Rank);
                }
                go.SetActive(true);
            }
            m_StarGrid.Reposition();
        }
        else
        {
            m_StarGrid.gameObject.SetActive(false);
        }
        // A level of 0 or less hides the role level label.
        if (_level > 0)
        {
            m_RoleLevelLabel.gameObject.SetActive(true);
            m_RoleLevelLabel.text = _level.ToString();
        }
        else
        {
            m_RoleLevelLabel.gameObject.SetActive(false);
        }
    }

    private void initItemView(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // This is the asynchronous load callback. It ignores destroyed tiles and any asset that is
        // not a Texture2D, and in that case it does not reset the pending handle.
        if (this == null || _asset == null || !(_asset is Texture2D))
        {
            return;
        }
        m_IconTexture.gameObject.SetActive(true);
        // Clears the handle because the load has finished, so a later initView or OnDestroy does
        // not cancel a finished load.
        asynLoadAvatarID = 0;
        Texture2D _sprite = (Texture2D)_asset;
        m_IconTexture.mainTexture = _sprite;
        initItemView();
    }

    private void initItemView()
    {

        //品阶底图
        m_ItemRankBg.gameObject.SetActive(isShowRankBGAndLevelLabel);
        // Mental books use frame sprites with an "M_" prefix on the color row's Icon name; other
        // types use the Icon name as it is.
        if (_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)//心法品阶
        {
            m_ItemRankBg.spriteName = "M_" + _colorStruct.Icon;
        }
        else
        {
            m_ItemRankBg.spriteName = _colorStruct.Icon;
        }
        
        
        // Fragment parts are hidden first and then turned on only for the chip types listed below.
        m_SuiPianForeground.gameObject.SetActive(false);
        m_SuiPianSymbole.gameObject.SetActive(false);
        m_SuiPianRoleType.gameObject.SetActive(false);
        m_SuiPian.SetActive(true);
        if (_itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(_itemId);
            // Five item types count as fragments: hero chips, equipment chips, magic chips and the
            // raw types 4 and 5. Types 4 and 5 get the "XinWu" symbol and the others get
            // "SuiPian". Each fragment's foreground sprite is "SuiPian_" followed by the color
            // rank.
            if (itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP ||
                itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_EQUIP_CHIP ||
                itemStruct.m_ItemType.Value == 4 ||
                itemStruct.m_ItemType.Value == 5 ||
                itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_MAGIC_CHIP
                )
            {
                m_SuiPianSymbole.gameObject.SetActive(true);
                if (itemStruct.m_ItemType.Value == 4)
                {
                    m_SuiPianSymbole.spriteName = "XinWu";
                }
                else if (itemStruct.m_ItemType.Value == 5)
                {
                    m_SuiPianSymbole.spriteName = "XinWu";
                }
                else
                {
                    m_SuiPianSymbole.spriteName = "SuiPian";
                }
                m_SuiPianForeground.gameObject.SetActive(true);
                m_SuiPianForeground.spriteName = "SuiPian_" + _colorStruct.Rank;
                //如果是英雄碎片显示英雄单独职业标志
                if (itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)
                {
                    m_SuiPianRoleType.gameObject.SetActive(true);
                    // m_ComposeID is treated as the hero template the chip builds, and it supplies
                    // the role-type badge.
                    HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemStruct.m_ComposeID);
                    m_SuiPianRoleType.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
                }

                //提示缘分
                if (itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)
                {
                    // The friendship tip is checked only for heroes the player does not own yet.
                    if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(itemStruct.m_ComposeID) == null)
                    {
                        ShowFriendShipView(itemStruct.m_ComposeID);
                    }
                }
                else if (itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_EQUIP_CHIP)//如果是锻造材料并且有锻造优质装备
                {
                    // An equipment chip shows tip 105320 when the equipment it composes passes
                    // IsBatterEquip.
                    EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                    if (IsBatterEquip(equipStruct))
                    {
                        TipContainer.SetActive(true);
                        TipLabel.text = ViSealedDB<UITextStruct>.GetData(105320).Name;
                    }
                }
            }
        }

        //比当前装备优质的派出循环提示
        if (_itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            // Equipment tiles show tip 105330 only when open and when IsBatterEquip finds no equal
            // or higher equipped piece in the same slot and suit.
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(_itemId);
            if (_isOpen && IsBatterEquip(equipStruct))
            {
                TipContainer.SetActive(true);
                TipLabel.text = ViSealedDB<UITextStruct>.GetData(105330).Name;
            }

        }
        for (int i = m_StarGrid.gameObject.transform.childCount - 1; i > -1; --i)
        {
            GameObject ob = m_StarGrid.gameObject.transform.GetChild(i).gameObject;
            NGUITools.Destroy(ob);
        }
        if (_star > 0)
        {
            m_StarGrid.gameObject.SetActive(true);
            m_Star.SetActive(true);
            for (int i = 0; i < _star; i++)
            {
                GameObject go = NGUITools.AddChild(m_StarGrid.gameObject, m_StarPrefab);
                UISprite sprite = go.GetComponent<UISprite>();
                // Weapon stars use the rank-colored "xing_" sprite. All other types use the plain
                // "Xing" sprite.
                if (_itemType == GameItemType.GAME_ITEM_TYPE_WEAPON)
                {
                    sprite.spriteName = string.Format("xing_{0}", _colorStruct.Rank);
                }
                else
                {
                    sprite.spriteName = "Xing";
                }
                go.SetActive(true);
            }
            m_StarGrid.Reposition();
        }
        else
        {
            m_StarGrid.gameObject.SetActive(false);
        }

        // Item levels show only when above 1 and when the frame is shown. For example, level 1
        // stays hidden.
        if (_level > 1 && isShowRankBGAndLevelLabel)
        {
            m_ItemLevelLabel.gameObject.SetActive(true);
            m_ItemLevelLabel.text = _level.ToString();
        }
        else
        {
            m_ItemLevelLabel.gameObject.SetActive(false);
        }

        // The material swap greys the icon for locked tiles, and the frame is tinted green to
        // match.
        if (_isOpen)
        {
            m_IconTexture.material = NormalMat;
            m_ItemRankBg.color = UnityEngine.Color.white;
        }
        else
        {
            m_IconTexture.material = GreyMat;
            m_ItemRankBg.color = UnityEngine.Color.green;
        }

        if (_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)//心法 标识
        {
            MentalBookStruct mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(_itemId);
            m_MentalSuit.gameObject.SetActive(true);
            // The badge sprite name is the talent id followed by the rank value as text. For
            // example, talent 3 with rank 5 gives "35".
            m_MentalSuit.spriteName = mentalBookStruct.MentalTalentID.ToString() + mentalBookStruct.MentalRankValue.ToString();
            m_MentalSuit.MakePixelPerfect();
            m_IconTexture.MakePixelPerfect();
        }
        else if (m_IconTexture != null)
        {
            // Non-mental icons are forced to 80 by 80, while mental icons keep their pixel-perfect
            // size.
            m_IconTexture.width = m_IconTexture.height = 80;
        }
    }
    /// <summary>
    /// 装备需要提示判断。
    /// </summary>
    /// <param name="equipStruct"></param>
    /// <returns></returns>
    private bool IsBatterEquip(EquipStruct equipStruct)
    {
        // Starts true, so an item counts as better when no equipped piece shares both its position
        // type and suit.
        bool isBatter = true;
        foreach (var equip in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty lreceiveDataEquipProperty = equip.Value.Property;
            EquipStruct lEquipStruct = ViSealedDB<EquipStruct>.Data((int)lreceiveDataEquipProperty.TemplateID.Value);
            // Only equipped pieces in the same position type and the same suit are compared.
            if (lEquipStruct.EquipPositionType.Value != (int)equipStruct.EquipPositionType || lEquipStruct.EquipSuitID != equipStruct.EquipSuitID)
            {
                continue;
            }
            // Any equipped piece with the same or higher rank makes the result false. For example,
            // an equipped rank 4 against a candidate rank 4 gives false.
            if (lEquipStruct.EquipRankValue >= equipStruct.EquipRankValue)
            {
                isBatter = false;
                break;
            }
        }

        return isBatter;
    }

    /// <summary>
    /// 心法需要提示判断。
    /// </summary>
    /// <param name="mentalBookStruct"></param>
    /// <param name="servantTemplateId"></param>
    /// <returns></returns>
    private bool IsBatterMental(MentalBookStruct mentalBookStruct, int servantTemplateId = 0)
    {
        // Holds either the dictionary from TopFightPowerServantList(3) or the single owned servant
        // named by servantTemplateId. An id the player does not own leaves it empty, so the result
        // is false.
        Dictionary<uint, ReceiveDataServantInPlayerProperty> servantDictionary = new Dictionary<uint, ReceiveDataServantInPlayerProperty>();
        if (servantTemplateId == 0)
        {
            servantDictionary = AllWndInstance.Instance.UIServantWndInstance.TopFightPowerServantList(3); 
        }
        else
        {
            ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
            if (receiveDataServantInPlayerProperty != null)
            {
                servantDictionary[(uint)servantTemplateId] = receiveDataServantInPlayerProperty;
            }

        }

        foreach (var item in servantDictionary)
        {
            ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty = item.Value;
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(receiveDataServantInPlayerProperty.TemplateID.Value);
            // Walks eight mental slots per servant. A slot counts only when the hero template's
            // slot property matches the book's PropertyID.
            for (int i = 0; i < 8; i++)
            {
                HeroStruct.MentalBookNode heroMentalBookNode = heroStruct.MentalBookPropertyList[i];
                if (heroMentalBookNode.PropertyID.Value != (int)mentalBookStruct.PropertyID)
                {
                    continue;
                }

                ReceiveDataServantMental receiveDataServantMental = receiveDataServantInPlayerProperty.HeroMentalBookList[i];
                // An empty matching slot, with MentalID 0, returns true at once. A filled slot
                // returns true only when the candidate book's rank is strictly higher than the
                // equipped one.
                if (receiveDataServantMental.MentalID.Value > 0)
                {
                    MentalBookStruct mentalBookStruct_ = ViSealedDB<MentalBookStruct>.Data(receiveDataServantMental.TemplateID.Value);
                    if (mentalBookStruct.MentalRankValue > mentalBookStruct_.MentalRankValue)
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static T GetComponentInParentByTrans<T>(Transform trans) where T : Component
    {
        // Climbs the parents one level per recursive call. The root is never searched, so a
        // component that sits only on the root is not found and null is returned.
        if (trans == trans.root)
        {
            return null;
        }
        T component = trans.GetComponent<T>();
        if (component == null)
        {
            return GetComponentInParentByTrans<T>(trans.parent);
        }
        return component;
    }

    /// <summary>
    /// 设定查看英雄时需要传的参数
    /// </summary>
    /// <param name="checkViewFromWndName"></param>
    /// <param name="callBack"></param>
    /// <param name="checkServantList"></param>
    public void SetFromWnd(string checkViewFromWndName, OnCheckViewCallBack callBack = null, List<ServantInPlayerProperty> checkServantList = null)
    {
        // Hero viewing is allowed only for hero tiles with a window name. Otherwise the collider
        // and click handler are cleared, so SetData must have set the type first.
        if (string.IsNullOrEmpty(checkViewFromWndName) || _itemType != GameItemType.GAME_ITEM_TYPE_HERO)
        {
            m_BoxCollider.enabled = false;
            UIEventListener.Get(this.gameObject).onClick = null;
            return;
        }
        this.checkViewFromWndName = checkViewFromWndName;
        if (callBack != null)
            onCheckViewCallBack = callBack;
        this.checkServantList = checkServantList;
        m_BoxCollider.enabled = true;
        // Replaces whatever click handler was set before, including one set by DelegateOnClick.
        UIEventListener.Get(this.gameObject).onClick = OnClickItem;
    }
    public void SetHeadIcon(string iconName)
    {
        // Only stores the name. It is drawn on the next initView, which SetData and the IsOpen
        // setter trigger.
        _iconName = iconName;
    }
    /// <summary>
    /// 设置角色是否死亡
    /// </summary>
    /// <param name="isDead"></param>
    public void SetIsDead(bool isDead = false)
    {
        // Affects the next initRoleView only, so it must be set before SetData or before toggling
        // IsOpen.
        _isDead = isDead;
    }
    /// <summary>
    /// 设置弹出tip
    /// </summary>
    /// <param name="hasTips"></param>
    public void SetEnableTips(bool hasTips)
    {
        // Turning tips on only sets the flag and takes effect in the next SetData. Turning them
        // off also disables this object's BoxCollider immediately.
        _hasTips = hasTips;
        if (!_hasTips)
        {
            BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
        }

    }

    public void SetShowRankBGAndLevelLabel(bool isShowRankBG)
    {
        // Read during SetData and initItemView, so it has to be set before SetData.
        isShowRankBGAndLevelLabel = isShowRankBG;
    }

    public void SetAsynLoadItemIcon(bool isAsyn)
    {
        // Read only by initView, so it must be set before SetData to change how the icon loads.
        isAsynLoadItemIcon = isAsyn;
    }


    private void OnClickItem(GameObject go)
    {
        // This guard blocks clicks that arrive after the handler was attached while the window
        // name is empty.
        if (string.IsNullOrEmpty(checkViewFromWndName))
            return;
        // The servant view window is opened first, then the callback runs, and only then does the
        // window get the list and this hero id.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);

        if (onCheckViewCallBack != null)
            onCheckViewCallBack();

        AllWndInstance.Instance.UIServantViewWndInstance.SetData(checkServantList, _itemId);
    }

    public void DelegateOnClick(UIEventListener.VoidDelegate action)
    {
        // Enables the serialized collider and replaces any existing click handler with the
        // caller's action.
        m_BoxCollider.enabled=true;
        UIEventListener.Get(this.gameObject).onClick = action;
    }
    #region 静态方法
    /// <summary>
    /// 创建道具，只包含item，道具阶等和星级的基础信息，没有tips
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public static GameObject CreateItemGameObject(Transform parent = null)
    {
        // Produces a tile with every part hidden and no data. It stays inactive until SetData
        // draws an icon.
        UICommonItemHeadComponent item = InstantiateGO(parent);
        item.Init();
        return item.gameObject;
    }

    /// <summary>
    /// 创建道具
    /// </summary>
    /// <param name="parentTransform">父级</param>
    /// <param name="hasTips">是否有tip</param>
    /// <param name="rank">品阶，初始化的时候可以提示装备的某个品阶已经解锁</param>
    /// <returns></returns>
    public static GameObject CreateItemGameObject(Transform parentTransform, GameItemType iItemType, int itemId, int itemCount = 1,
            bool hasTips = true, bool isOpen = true, int star = 0, int level = 0, int rank = -1, bool showCount = false, bool effect = false)
    {
        GameObject go = CreateItemGameObject(parentTransform);
        UICommonItemHeadComponent itemHead = go.GetComponent<UICommonItemHeadComponent>();
        // Tips are enabled before SetData because SetData reads the flag to attach the tip panel.
        if (hasTips)
        {
            itemHead.SetEnableTips(true);
        }
        if (iItemType == GameItemType.GAME_ITEM_TYPE_HERO)
        {
            // For heroes, a star of 0 becomes the table's StarValue and any rank is discarded.
            // This means SetData's player-level background case fires only when the table itself
            // has 0 stars.
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemId);
            if (star == 0)
            {
                star = heroStruct.StarValue;
            }
            rank = -1;
        }
        itemHead.SetData(iItemType, itemId, isOpen, rank, itemCount, star, level, showCount, effect);
        return go;
    }

    /// <summary>
    /// 群组对象创建
    /// </summary>
    /// <param name="parentTransform"></param>
    /// <param name="rewardStruct"></param>
    /// <param name="hasTips"></param>
    /// <param name="effect"></param>
    /// <returns></returns>
    public static List<GameObject> createItemList(Transform parentTransform, BattleResultRewardStruct rewardStruct, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();
        //战斗结算界面的奖励是客户端合成的
        if (rewardStruct.Jinbi != 0)
        {
            // Each nonzero currency amount becomes an item tile with a fixed template id: Jinbi
            // uses 1, Exp uses 6, Yuanbao uses 2 and Honour uses 5. The tiles are added in that
            // order, ahead of the drops.
            GameObject go = CreateItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 1, rewardStruct.Jinbi, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(go);
        }
        if (rewardStruct.Exp != 0)
        {
            GameObject go = CreateItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 6, rewardStruct.Exp, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(go);
        }
        if (rewardStruct.Yuanbao != 0)
        {
            GameObject go = CreateItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 2, rewardStruct.Yuanbao, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(go);
        }
        if (rewardStruct.Honour != 0)
        {
            GameObject go = CreateItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 5, rewardStruct.Honour, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(go);
        }
        // Drops with an ItemID of 0 are skipped. Each drop's ItemType is cast straight to
        // GameItemType.
        for (int i = 0; i < rewardStruct.BattleDropPropertyList.Count; i++)
        {
            BattleDropProperty battleDropProperty = rewardStruct.BattleDropPropertyList[i];
            //服务器会市一些默认字段会为0，过滤掉
            if (battleDropProperty.ItemID > 0)
            {
                GameObject item = CreateItemGameObject(parentTransform, (GameItemType)battleDropProperty.ItemType, (int)battleDropProperty.ItemID, (int)battleDropProperty.ItemCount, hasTips, true, 0, 0, 0, false, effect);
                itemList.Add(item);
            }
        }
        return itemList;
    }

    public static List<GameObject> createItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode reward = rewardStruct.RewardNodeList[i];
            //物品数量以及物品ID为0的不显示
            if (reward.ItemCount <= 0 || reward.ItemID == 0)
            {
                continue;
            }
            int _itemCount = 0;
            // While UIRalationComponent.RalationTypeEnter is set, every count is passed as 0, so
            // no count labels appear.
            if (UIRalationComponent.RalationTypeEnter)
            {
                _itemCount = 0;
            }
            else
            {
                _itemCount = reward.ItemCount;
            }
            GameObject item = CreateItemGameObject(parentTransform, (GameItemType)reward.ItemType.Value, reward.ItemID, _itemCount, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(item);
        }

        return itemList;
    }

    public static List<GameObject> createItemList(Transform parentTransform, List<RewardItems> rewardItems, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();
        // Entries with a count of 0 or less or an id of 0 are skipped. The remaining entries keep
        // their list order in the result.
        for (int i = 0; i < rewardItems.Count; i++)
        {
            RewardItems reward = rewardItems[i];
            //物品数量以及物品ID为0的不显示
            if (reward.ItemCount <= 0 || reward.ItemID == 0)
            {
                continue;
            }
            GameObject item = CreateItemGameObject(parentTransform, (GameItemType)reward.ItemType, (int)reward.ItemID, (int)reward.ItemCount, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(item);
        }
        return itemList;
    }
    #endregion

    private static UICommonItemHeadComponent InstantiateGO(Transform parent)
    {
        if (UIItemHeadPrefab == null)
        {
            UIItemHeadPrefab = ResourceModule.LoadGameObject("P_UICommonItemHead", ResType.T_UIWnd);
            UIItemHeadPrefab.SetActive(false);
            UIItemHeadPrefab.transform.parent = cWndManager.Instance.Root.transform;
            UIItemHeadPrefab.transform.localScale = new Vector3(1, 1, 1);
        }
        // The clone copies the prefab's inactive state. A non-null parent replaces the clone's
        // parent, and scale and position are then reset under it.
        GameObject go = (GameObject)GameObject.Instantiate(UIItemHeadPrefab);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        // The component is added if the prefab lacks it, so the caller always gets a component
        // back.
        UICommonItemHeadComponent itemHead = go.GetComponent<UICommonItemHeadComponent>();
        if (itemHead == null)
        {
            itemHead = go.AddComponent<UICommonItemHeadComponent>();
        }
        return itemHead;
    }

    public static void AddObjPools(GameObject go)
    {
    }

    public static Texture2D GetHeroPortraitTexture(string textureName)
    {
        // Loads the texture synchronously from the PNG path built from the name.
        string path = SysInfosVars.GetPNGFileName(textureName);

        Texture2D texture2D = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);
        return texture2D;
    }


    /// <summary>
    /// 根据英雄ID拿英雄立绘。
    /// </summary>
    /// <param name="servantId"></param>
    /// <returns></returns>
    public static Texture2D GetHeroPortraitTexture(int servantId, string namePrefix = "UINPCFANG_")
    {
        // Builds the texture name from the prefix and the hero's icon name. For example, the
        // default prefix with icon "A" gives "UINPCFANG_A". An unknown hero id fails on the Data
        // lookup.
        string textureName = string.Format("{0}{1}", namePrefix, ViSealedDB<HeroStruct>.Data(servantId).IconName);
        return GetHeroPortraitTexture(textureName);
    }

    public static string GetItemShowIcon(ItemStruct itemStruct)
    {
        // A hero chip's hero id is its item ID modulo 10000. For example, item 30105 uses hero
        // 105.
        if (itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)
        {
            int heroId = itemStruct.ID % 10000;
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(heroId);
            return heroStruct.IconName;
        }
        return itemStruct.m_ItemIcon;
    }

    public static bool SetSkillIconTexture(UITexture icon, string configIconName, bool bOpen = true)
    {

        // Returns false, and leaves the widget untouched, when the widget is null or the texture
        // cannot be loaded. On success it picks the normal or grey material.
        if (icon != null)
        {
            string path = SysInfosVars.GetPNGFileName(configIconName);
            Texture2D tex = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);
            if (tex != null)
            {
                icon.mainTexture = tex;
                if (bOpen)
                {
                    icon.material = NormalMat;
                }
                else
                {
                    icon.material = GreyMat;
                }

                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }
    public static int ConvertRankToColorRank(int rank)
    {
        int coloeRank = 1;
        // Scans from index 1 and returns the ID of the first row whose Rank equals the input; row
        // 0 is never checked. An unmatched rank gives 1.
        for (int i = 1; i < ViSealedDB<ColorStruct>.Datas.Count; i++)
        {
            ColorStruct colorStruct = ViSealedDB<ColorStruct>.Datas[i];
            if (colorStruct.Rank == rank)
            {
                coloeRank = colorStruct.ID; break;
            }
        }
        return coloeRank;
    }

    public static int ConvertHeroQulityToColorRank(int heroQulity)
    {
        for (int i = 1; i < ViSealedDB<ColorStruct>.Datas.Count; i++)
        {
            ColorStruct colorStruct = ViSealedDB<ColorStruct>.Datas[i];
            // Hero quality is shifted by one before matching. For example, quality 2 matches the
            // row with Rank 3. An unmatched quality gives 1.
            if (colorStruct.Rank == heroQulity + 1)
            {
                return colorStruct.ID;
            }
        }
        return 1;
    }
    public static Color ConvertColor(string colorStr)
    {
        UInt32 LR = 255;
        UInt32 LG = 255;
        UInt32 LB = 255;
        // A null or empty string gives white. Otherwise the text is parsed as hex, and Convert
        // throws FormatException on characters that are not hex. For example, "FF8800" splits into
        // 255, 136 and 0, giving roughly (1, 0.53, 0).
        if (colorStr != null && colorStr.Length > 0)
        {
            UInt32 LColor = System.Convert.ToUInt32(colorStr, 16);
            LR = LColor >> 16;
            LG = (LColor & 0xFF00) >> 8;
            LB = (LColor & 0xFF);
        }
        return new Color(LR / 255f, LG / 255f, LB / 255f);
    }
    private static string _GetValueStr(uint num)
    {
        //数值超过一百万时
        if (num >= 1000000)
        {
            string _strResult = string.Format(ViSealedDB<UITextStruct>.GetData(105340).Name,num / 10000);
            return _strResult;
        }
        else
        {
            return num.ToString();
        }
    }

    public bool IsOpen
    {
        get { return _isOpen; }
        set
        {
            // The tile is redrawn only when the value actually changes. Setting the same value
            // does nothing visible.
            if (_isOpen != value)
            {
                _isOpen = value;
                initView();
            }
            else
            {
                _isOpen = value;
            }

        }
    }

    /// <summary>
    /// 刷新当前控件下的所有其它控件
    /// </summary>
    public void Invalidate()
    {
        // Refreshes every UIWidget under this object. GetComponentsInChildren without arguments
        // skips inactive children.
        foreach (var widget in this.GetComponentsInChildren<UIWidget>())
        {
            widget.Invalidate(false);
        }
    }

    #region 委托
    /// <summary>
    /// Parameterless signature used for onCheckViewCallBack.
    /// </summary>
    public delegate void OnCheckViewCallBack();
    #endregion
}
