/*
 * Builds and refreshes an NGUI item cell: an icon texture, a frame colored by rank, a count label,
 * fragment markers, a row of stars, a level label and a badge for the mental type. The static
 * ItemGameObject factory returns a role head for heroes. For every other type it clones a shared
 * prefab, runs init to bind the child widgets, optionally attaches a tip panel, and then calls
 * SetData. SetData resolves the icon name and color rank from static DB tables, and initView
 * starts an async texture load. Most of the visuals are written in OnAsynLoadCompleted once the
 * texture arrives, so init must run before SetData. The shared materials, the dynamic atlas loaded
 * by InitRes and the prefab template are static and shared by every cell.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIItemHeadComponent : MonoBehaviour
{
    static Material greyMat = null;
    static Material normalMat = null;
    /// <summary>
    /// Lazily creates one material from the greyed shader on first access and reuses it for every
    /// icon after that; icons get it when the item is not open.
    /// </summary>
    public static Material GreyMat
    {
        get
        {
            if (greyMat == null)
            {
                Shader shader = Shader.Find("Unlit/Transparent Greyed");
                greyMat = new Material(shader);
            }

            return greyMat;
        }
    }
    /// <summary>
    /// Lazily creates one material from the colored shader on first access and shares it across
    /// icons; icons get it when the item is open.
    /// </summary>
    public static Material NormalMat
    {
        get
        {
            if (normalMat == null)
            {
                Shader shader = Shader.Find("Unlit/Transparent Colored");
                normalMat = new Material(shader);
            }

            return normalMat;
        }
    }

    private static List<GameObject> objPools = new List<GameObject>();

    /// <summary>
    /// Template loaded by InstantiateItem on first use, kept inactive under the window manager
    /// root; every cell is a clone of it.
    /// </summary>
    public static GameObject UIItemHeadPrefab;

    private UISprite RankBgSprite = null;
    private UITexture IconSprite = null;
    public UILabel CountLabel = null;
    private UISprite SuiPianIconSprite = null;
    private UISprite SuiPianXiaoSprite = null;
    private UISprite MentalSuit = null;
    private UIGrid StarGrid = null;
    private GameObject StarPrefab = null;
    public UILabel LevelLabel = null;
    public static GameObject UIItemInfoPanel;

    private GameObject EffectObject = null;

    private UISprite SpecialIcon = null;

    /// <summary>
    /// Only stores the value; the count label is written from _itemCount in OnAsynLoadCompleted, so
    /// setting this alone does not change what is shown.
    /// </summary>
    public int Count
    {
        get
        {
            return _itemCount;
        }

        set
        {
            _itemCount = value;
        }
    }

    /// <summary>
    /// Returns without loading on low memory or when the atlas is already held. The prefab is kept
    /// across scene loads only when it carries a UIAtlas, so a prefab without one leaves the field
    /// null and the next call tries again. While the atlas is null, frames fall back to tinted
    /// plain sprites.
    /// </summary>
    public static void InitRes()
    {
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW || _itemDynamicSprites != null)
        {
            return;
        }

        GameObject go = ResourceModule.LoadGameObject("UIDynamicColorResAtlas", ResType.T_DynamicUIPrefab);

        if (go != null)
        {
            _itemDynamicSprites = go.GetComponent<UIAtlas>();

            if (_itemDynamicSprites != null)
            {
                GameObject.DontDestroyOnLoad(go);
            }
        }
    }

    /// <summary>
    /// Write-only. True puts "0" into an empty label, and false clears a label that reads exactly
    /// "0"; any other text is left alone. OnAsynLoadCompleted rewrites the label, so a value set
    /// before the load finishes is replaced.
    /// </summary>
    public bool AlwaysShowCount
    {
        set
        {
            if (value && CountLabel.text.Length == 0)
            {
                CountLabel.text = "0";
            }
            else if (!value && CountLabel.text == "0")
            {
                CountLabel.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Set to true by init. After loading it decides whether the rank frame shows and whether the
    /// level label may show.
    /// </summary>
    public bool isShowRankBG
    {
        get; set;
    }

    /// <summary>
    /// Prefers the references stored on UIItemHeadObjRef; otherwise it looks up children by fixed
    /// names, and a missing child makes the chained GetComponent throw. Frame, icon and suit badge
    /// are hidden here and shown again in OnAsynLoadCompleted.
    /// </summary>
    public void init()
    {
        UIItemHeadObjRef objref = this.gameObject.GetComponent<UIItemHeadObjRef>();

        if (objref != null)
        {
            RankBgSprite = objref.RankBgSprite;
            IconSprite = objref.IconSprite;
            CountLabel = objref.CountLabel;
            SuiPianIconSprite = objref.SuiPianIconSprite;
            SuiPianXiaoSprite = objref.SuiPianXiaoSprite;
            MentalSuit = objref.MentalSuit;
            LevelLabel = objref.LevelLabel;
            StarGrid = objref.StarGrid;
            StarPrefab = objref.StarPrefab;
            EffectObject = objref.EffectObject;
            SpecialIcon = objref.SpecialIcon;
        }
        else
        {
            RankBgSprite = this.transform.Find("RankBg").GetComponent<UISprite>();
            IconSprite = this.transform.Find("Icon").GetComponent<UITexture>();
            CountLabel = this.transform.Find("CountLabel").GetComponent<UILabel>();
            SuiPianIconSprite = this.transform.Find("SuiPianIcon").GetComponent<UISprite>();
            SuiPianXiaoSprite = this.transform.Find("SuiPianXiao").GetComponent<UISprite>();
            MentalSuit = this.transform.Find("Suit").GetComponent<UISprite>();
            LevelLabel = this.transform.Find("LevelLabel").GetComponent<UILabel>();
            StarGrid = this.transform.Find("StarGrid").GetComponent<UIGrid>();
            StarPrefab = this.transform.Find("StarPrefab").gameObject;

            EffectObject = this.transform.Find("Effect").gameObject;
            SpecialIcon = this.transform.Find("SpecialIcon").GetComponent<UISprite>();
        }

        RankBgSprite.gameObject.SetActive(false);
        IconSprite.gameObject.SetActive(false);
        MentalSuit.gameObject.SetActive(false);
        isShowRankBG = true;
    }

    /// <summary>
    /// Enabling adds and initialises a tip component if missing, turns on the BoxCollider and sends
    /// type and id with count 0. Disabling only turns the collider off and leaves the tip component
    /// attached.
    /// </summary>
    public void enabledTips(bool enableTip, GameItemType itemType = GameItemType.GAME_ITEM_TYPE_NULL, int itemId = 0)
    {
        if (enableTip)
        {
            UIItemTipPanelComponent itemTipComponent = this.transform.GetComponent<UIItemTipPanelComponent>();

            if (null == itemTipComponent)
            {
                itemTipComponent = this.transform.gameObject.AddComponent<UIItemTipPanelComponent>();
                itemTipComponent.init();
            }

            BoxCollider collider = this.transform.GetComponent<BoxCollider>();

            if (null != collider)
            {
                collider.enabled = true;
            }

            itemTipComponent.SetData(itemType, itemId, 0, 0);
        }
        else
        {
            BoxCollider collider = this.transform.GetComponent<BoxCollider>();

            if (null != collider)
            {
                collider.enabled = false;
            }
        }
    }

    // level指 等级
    // star指 星级
    // rank指 颜色
    public void SetData(GameItemType itemType, int itemId, int itemCount = 1, bool isOpen = true, int level = 0, int star = 0, int rank = 0, bool showCount = false, bool effect = false)
    {
        // Only ever switches the effect on; passing false does not hide an effect left on by an
        // earlier call on the same cell.
        if(effect)
        {
            EffectObject.SetActive(true);
        }

        _itemType = itemType;
        
        this.showCount = showCount;

        // A NULL type is treated as a plain item for the lookups below and for the tip.
        if (_itemType == GameItemType.GAME_ITEM_TYPE_NULL)
        {
            _itemType = GameItemType.GAME_ITEM_TYPE_ITEM;
        }

        _itemId = itemId;
        _itemCount = itemCount;
        _isOpen = isOpen;
        
        // Level, star and rank replace the stored values only when positive, so passing 0 keeps
        // whatever an earlier SetData left (fields start at 0).
        if (level > 0)
        {
            _level = level;
        }

        if (star > 0)
        {
            _star = star;
        }

        // Clamps the star count, e.g. star 9 builds 7 stars.
        if (_star > 7)
        {
            _star = 7;
        }

        // For item, equip and mental types this rank is replaced below by the DB rank, so the
        // caller's rank only survives for other types.
        if (rank > 0)
        {
            _rank = rank;
        }
        
        if (_itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(_itemId);

            // With no DB row the method stops here: no texture load starts, the icon stays hidden
            // from init and the tip is not refreshed.
            if (itemStruct == null)
            {
                return;
            }

            _iconName = GetItemShowIcon(itemStruct);
            // Maps the table rank to a ColorStruct ID with ConvertRankToColorRank.
            _rank = ConvertRankToColorRank(itemStruct.m_ItemRank);
        }
        else if (_itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.GetData(_itemId);

            if (equipStruct == null)
            {
                return;
            }

            _iconName = equipStruct.Icon;
            _rank = ConvertRankToColorRank(equipStruct.EquipRankValue);
        }
        else if (_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            MentalBookStruct mentalStruct = ViSealedDB<MentalBookStruct>.GetData(_itemId);

            if (mentalStruct == null)
            {
                return;
            }

            _iconName = mentalStruct.IconName;
            _rank = ConvertRankToColorRank(mentalStruct.MentalRankValue);
        }
        else if (_itemType == GameItemType.GAME_ITEM_TYPE_HERO)
        {

        }

        // Items that are not open are forced to color row 1, and their icon later gets GreyMat.
        if (!_isOpen)
        {
            _rank = 1;
        }
        _colorStruct = ViSealedDB<ColorStruct>.Data(_rank);
        initView();

        // Refreshes an attached tip with the real count; ItemGameObject has already sent the same
        // data once.
        UIItemTipPanelComponent itemTipComponent = this.transform.GetComponent<UIItemTipPanelComponent>();

        if (null != itemTipComponent)
        {
            itemTipComponent.SetData(_itemType, _itemId, itemCount, 0);
        }
    }
    private string _iconName;
    private string _iconprefix;
    static private UIAtlas _itemDynamicSprites;
    private string suitIco;
    private ColorStruct _colorStruct;
    /// <summary>
    /// Id of the pending texture load; 0 means none is pending.
    /// </summary>
    private uint asynLoadAvatarID = 0;
    /// <summary>
    /// Cancels a load still pending from an earlier SetData before starting a new one, so the
    /// latest request replaces it.
    /// </summary>
    void initView()
    {
        string spriteName = SysInfosVars.GetPNGFileName(_iconName);
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }

        asynLoadAvatarID = ResourceModule.AsynLoadAsset(spriteName, ResType.T_UIDynamicTexture, OnAsynLoadCompleted, false);
    }

    private void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Unity's overloaded equality reports a destroyed component as null, so a callback that
        // arrives after destruction returns without touching widgets.
        if (this == null) return;
        asynLoadAvatarID = 0;
        
        Texture2D tex = (Texture2D)_asset;
        IconSprite.mainTexture = tex;
        this.RankBgSprite.gameObject.SetActive(isShowRankBG);
        this.IconSprite.gameObject.SetActive(true);

        // Without showCount, the label shows the count only above 1 (1 or 0 give empty text). With
        // showCount it reads owned/required, e.g. owning 3 of 10 gives "3/10"; the owned amount is
        // always queried as an item type.
        if (!showCount)
        {
            if (_itemCount > 1)
            {
                CountLabel.text = _GetValueStr((uint)_itemCount);
            }
            else
            {
                CountLabel.text = string.Empty;
            }
        }
        else
        {
            CountLabel.text = LocalPlayerControler.Instance.GetItemCount((uint)_itemId, GameItemType.GAME_ITEM_TYPE_ITEM) + "/" + _itemCount;
        }

        // With the atlas, the frame uses the sprite named by the color row, prefixed "M_" for
        // mental items. Without it, a plain frame is tinted from ColorFormatStr.
        if (_itemDynamicSprites != null)
        {
            RankBgSprite.atlas = _itemDynamicSprites;

            if(_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
            {
                RankBgSprite.spriteName = "M_" + _colorStruct.Icon;
            }
            else
            {
                RankBgSprite.spriteName = _colorStruct.Icon;
            }
        }
        else
        {
            if (_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
            {
                RankBgSprite.spriteName = "M_BaiKuang";
            }
            else
            {
                RankBgSprite.spriteName = "BaiKuang";
            }

            RankBgSprite.color = ConvertColor(_colorStruct.ColorFormatStr);
        }

        // Markers are reset on every load so a reused cell drops markers from its previous item.
        SuiPianIconSprite.gameObject.SetActive(false);
        SuiPianXiaoSprite.gameObject.SetActive(false);
		SpecialIcon.gameObject.SetActive(false);
        
        if (_itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(_itemId);

            // Item subtypes 3, 4, 5 and 6 get both markers; 4 and 5 use the "XinWu" sprite, while
            // 3 and 6 use "SuiPian".
            if (itemStruct.m_ItemType.Value == 3 ||
                itemStruct.m_ItemType.Value == 6 ||
                itemStruct.m_ItemType.Value == 4 ||
                itemStruct.m_ItemType.Value == 5)
            {
                SuiPianXiaoSprite.gameObject.SetActive(true);

                if (itemStruct.m_ItemType.Value == 4)
                {
                    SuiPianXiaoSprite.spriteName = "XinWu";
                }
                else if (itemStruct.m_ItemType.Value == 5)
                {
                    SuiPianXiaoSprite.spriteName = "XinWu";
                }
                else
                {
                    SuiPianXiaoSprite.spriteName = "SuiPian";
                }

                SuiPianIconSprite.gameObject.SetActive(true);

                // Atlas sprite name is built from the color rank, e.g. rank 4 gives "SuiPian_4";
                // without the atlas the existing sprite is tinted instead.
                if (_itemDynamicSprites != null)
                {
                    SuiPianIconSprite.atlas = _itemDynamicSprites;
                    SuiPianIconSprite.spriteName = "SuiPian_" + _colorStruct.Rank;
                }
                else
                {
                    SuiPianIconSprite.color = ConvertColor(_colorStruct.ColorFormatStr);
                }

                if (itemStruct.m_ItemType.Value == 3)
                {
                    // Subtype 3 also shows a special-type icon taken from the hero row at
                    // m_ComposeID.
                    SpecialIcon.gameObject.SetActive(true);
                    HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemStruct.m_ComposeID);
                    SpecialIcon.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
                }
            }
        }
        // star
        for (int i = StarGrid.gameObject.transform.childCount - 1; i >-1; i--)
        {
            // Children are destroyed from the last index down so the stars built by an earlier
            // load do not pile up.
            GameObject obj = StarGrid.gameObject.transform.GetChild(i).gameObject;
            NGUITools.Destroy(obj);
        }

        // Clones StarPrefab once per star, e.g. _star 3 gives three "Xing" sprites laid out by
        // Reposition; 0 hides the grid.
        if (_star > 0)
        {
            StarGrid.gameObject.SetActive(true);

            for (int i = 0; i < _star; i++)
            {
                GameObject go = NGUITools.AddChild(StarGrid.gameObject, StarPrefab);
                UISprite sp = go.GetComponent<UISprite>();
                sp.spriteName = "Xing";
                go.SetActive(true);
            }
            StarGrid.Reposition();
        }
        else
        {
            StarGrid.gameObject.SetActive(false);
        }
        // Level 1 or 0 hides the label; above 1 it shows only when isShowRankBG is true.
        if (_level > 1)
        {
            LevelLabel.gameObject.SetActive(isShowRankBG);
            LevelLabel.text = _level.ToString();
        }
        else
        {
            LevelLabel.gameObject.SetActive(false);
        }
        // deal icon open
        if (_isOpen)
        {
            // Both materials are the shared static ones, so they must not be edited per cell.
            IconSprite.material = NormalMat;
        }
        else
        {
            IconSprite.material = GreyMat;
        }
        // The suit badge sprite name joins talent id and rank, e.g. talent 2 with rank 5 gives
        // "25", and the icon takes its native texture size. Every other type hides the badge and
        // forces the icon to 80×80.
        if (_itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            MentalBookStruct mbs = ViSealedDB<MentalBookStruct>.Data(_itemId);
            MentalSuit.gameObject.SetActive(true);
            MentalSuit.spriteName = mbs.MentalTalentID.ToString() + mbs.MentalRankValue.ToString();
            MentalSuit.MakePixelPerfect();
            IconSprite.MakePixelPerfect();
        }
        else
        {
            if (MentalSuit != null)
                MentalSuit.gameObject.SetActive(false);

            if (IconSprite != null)
                IconSprite.width = IconSprite.height = 80;
        }
    }

    /// <summary>
    /// View type 3 takes the hero icon from the hero row at ID % 10000, e.g. item 120045 uses hero
    /// 45; any other view type uses m_ItemIcon.
    /// </summary>
    public static string GetItemShowIcon(ItemStruct itemStruct)
    {
        if (itemStruct.m_ItemViewType == 3)
        {
            int compoundID = itemStruct.ID % 10000;
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(compoundID);
            return heroStruct.IconName;
        }
        return itemStruct.m_ItemIcon;
    }

    /// <summary>
    /// Loads and parks the template on the first call. Each clone is reparented with unit scale and
    /// zero local position, gets the component if the prefab lacks it, and is bound by init.
    /// </summary>
    private static UIItemHeadComponent InstantiateItem(Transform parentTransform)
    {
        if (UIItemHeadPrefab == null)
        {
            UIItemHeadPrefab = ResourceModule.LoadGameObject("P_UIItemHead", ResType.T_UIWnd);

            UIItemHeadPrefab.SetActive(false);
            UIItemHeadPrefab.transform.parent = cWndManager.Instance.Root.transform;
            UIItemHeadPrefab.transform.localScale = new Vector3(1, 1, 1);
        }

        GameObject obj = null;

        if (obj == null)
        {
            obj = UnityEngine.Object.Instantiate(UIItemHeadPrefab) as GameObject;
            obj.transform.parent = parentTransform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
        }

        UIItemHeadComponent itemHeadComponent = obj.GetComponent<UIItemHeadComponent>();

        if (null == itemHeadComponent)
        {
            itemHeadComponent = obj.AddComponent<UIItemHeadComponent>();
        }

        itemHeadComponent.init();
        return itemHeadComponent;
    }

    /// <summary>
    /// Adds currency cells in a fixed order with item ids 1, 6, 2 and 5, each only when its amount
    /// is nonzero, then one cell per drop with ItemID above 0. Every cell is built open with no
    /// star, level or rank.
    /// </summary>
    public static List<GameObject> createItemList(Transform parentTransform, BattleResultRewardStruct rewardStruct, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();

        if (rewardStruct.Jinbi != 0)
        {
            GameObject jinbi = ItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 1, rewardStruct.Jinbi, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(jinbi);
        }

        if (rewardStruct.Exp != 0)
        {
            GameObject exp = ItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 6, rewardStruct.Exp, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(exp);
        }

        if (rewardStruct.Yuanbao != 0)
        {
            GameObject yuanbao = ItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 2, rewardStruct.Yuanbao, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(yuanbao);
        }

        if (rewardStruct.Honour != 0)
        {
            GameObject honour = ItemGameObject(parentTransform, GameItemType.GAME_ITEM_TYPE_ITEM, 5, rewardStruct.Honour, hasTips, true, 0, 0, 0, false, effect);
            itemList.Add(honour);
        }

        for (int i = 0; i < rewardStruct.BattleDropPropertyList.Count; i ++ )
        {
            BattleDropProperty drop = rewardStruct.BattleDropPropertyList[i];
            // 取消itemid=0的道具生成
            if (drop.ItemID > 0)
            {
                GameObject dropObj = ItemGameObject(parentTransform, (GameItemType)drop.ItemType, (int)drop.ItemID, (int)drop.ItemCount, hasTips, true, 0, 0, 0, false, effect);
                itemList.Add(dropObj);
            }
        }

        return itemList;
    }
    /// <summary>
    /// Skips nodes with a count of 0 or less or an id of 0. While RalationTypeEnter is true, counts
    /// pass as 0, which leaves each label empty.
    /// </summary>
    public static List<GameObject> createItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();

        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode itemNode = rewardStruct.RewardNodeList[i];

            if (itemNode.ItemCount <= 0 || itemNode.ItemID == 0)
            {
                continue;
            }

            int itemCout = 0;

            if (UIRalationComponent.RalationTypeEnter)
            {
                itemCout = 0;
            }
            else
            {
                itemCout = itemNode.ItemCount;
            }

            GameObject itemObject = ItemGameObject(parentTransform, (GameItemType)itemNode.ItemType.Value, itemNode.ItemID, itemCout, hasTips, true, 0, 0, 0, false, effect);

            itemList.Add(itemObject);
        }

        return itemList;
    }

    /// <summary>
    /// Same filter as the other lists; the count is cast to int before building the cell.
    /// </summary>
    public static List<GameObject> createItemList(Transform parentTransform, List<RewardItems> rewardItems, bool hasTips = true, bool effect = false)
    {
        List<GameObject> itemList = new List<GameObject>();

        for (int i = 0; i < rewardItems.Count; i++)
        {
            RewardItems itemNode = rewardItems[i];

            if (itemNode.ItemCount <= 0 || itemNode.ItemID == 0)
            {
                continue;
            }

            int itemCout = 0;

            itemCout = (int)itemNode.ItemCount;

            GameObject itemObject = ItemGameObject(parentTransform, (GameItemType)itemNode.ItemType, (int)itemNode.ItemID, itemCout, hasTips, true, 0, 0, 0, false, effect);

            itemList.Add(itemObject);
        }

        return itemList;
    }

    /// <summary>
    /// 创建一个道具UIItemHeadComponent
    /// </summary>
    /// <param name="parentTransform">道具父节点变换</param>
    /// <param name="iItemType">道具类型</param>
    /// <param name="itemId">编号id</param>
    /// <param name="itemCount">数量</param>
    /// <param name="hasTips">是否显示提示</param>
    /// <param name="isOpen">是否开启</param>
    /// <param name="star">星星</param>
    /// <param name="level">等级</param>
    /// <param name="rank">颜色类型</param>
    /// <returns></returns>
    public static GameObject ItemGameObject(Transform parentTransform, GameItemType iItemType, int itemId, int itemCount, bool hasTips = true, bool isOpen = true, int star = 0, int level = 0, int rank = 0, bool showCount = false, bool effect = false)
    {
        // Heroes get a role head instead of an item cell, and star or rank passed as 0 fall back
        // to the hero row. showCount does not apply here, and tips are enabled only when hasTips
        // is true.
        if(iItemType == GameItemType.GAME_ITEM_TYPE_HERO)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemId);
            GameObject heroObject = UIRoleHeadComponent.createRoleHead(parentTransform);
            UIRoleHeadComponent roleHeadComponent = heroObject.transform.GetComponent<UIRoleHeadComponent>();

            if(star == 0)
            {
                star = heroStruct.StarValue;
            }

            if(rank == 0)
            {
                rank = heroStruct.RankID;
            }
            roleHeadComponent.SetData(itemId, heroStruct.IconName, level, rank, star, 0, string.Empty, false, string.Empty, null, null, effect);

            if(hasTips)
            {
                roleHeadComponent.enabledTips(true, GameItemType.GAME_ITEM_TYPE_HERO, itemId);
            }
            return heroObject;
        }
        // The tip is attached and filled before SetData so that SetData's own tip refresh finds
        // it.
        UIItemHeadComponent itemHeadComponent = InstantiateItem(parentTransform);
        
        if (hasTips)
        {
            UIItemTipPanelComponent itemTipComponent = itemHeadComponent.GetComponent<UIItemTipPanelComponent>();

            if (null == itemTipComponent)
            {
                itemTipComponent = itemHeadComponent.gameObject.AddComponent<UIItemTipPanelComponent>();
                itemTipComponent.init();
            }

            itemTipComponent.SetData(iItemType, itemId, itemCount, 0);
        }

        itemHeadComponent.SetData(iItemType, itemId, itemCount, isOpen, level, star, rank, showCount, effect);

        return itemHeadComponent.gameObject;
    }

    /// <summary>
    /// 新的手机制度要求，第一颜色是绿，直接使用筛选
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static int ConvertRankToColorRank(int rank)
    {
        // Scans from index 1, so row 0 is never matched, and returns the ID of the first row whose
        // Rank equals the input; e.g. rank 3 matching the row with ID 5 returns 5. With no match
        // it returns 1.
        for (int i = 1; i < ViSealedDB<ColorStruct>.Datas.Count; i++)
        {
            ColorStruct cs = ViSealedDB<ColorStruct>.Datas[i];

            if(cs.Rank == rank)
            {
                return cs.ID;
            }
        }

        return 1;
    }

    void OnDestroy()
    {

        // Cancels a load still pending when the cell is destroyed.
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
            asynLoadAvatarID = 0;
        }
    }

    public static void AddObjPools(GameObject go)
    {
    }

    private int _itemCount;
    private bool _isOpen;
    /// <summary>
    /// Below 1,000,000 the number is shown as is. From 1,000,000 up it is integer-divided by 10000
    /// and formatted with the text row 105360, e.g. 2,345,678 passes 234.
    /// </summary>
    private string _GetValueStr(uint num)
    {
        if (num >= 1000000)
        {
            return string.Format(ViSealedDB<UITextStruct>.GetData(105360).Name, num / 10000);
        }

        return num.ToString();
    }

    // PNG 英雄头像
    public static Texture2D GetHeroPortraitTexture(string textureName)
    {
        string path = SysInfosVars.GetPNGFileName(textureName);

        Texture2D texture2D = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);

        return texture2D;
    }

    // PNG 英雄头像
    public static Texture2D GetHeroPortraitTexture(int servantId, string namePrefix = "UINPCFANG_")
    {
        // Prepends the prefix to the hero's icon name, e.g. "UINPCFANG_" plus IconName by default.
        string heroIconName = string.Format("{0}{1}", namePrefix, ViSealedDB<HeroStruct>.Data(servantId).IconName);

        return GetHeroPortraitTexture(heroIconName);
    }

    // PNG 英雄头像
    public static bool SetHeroPortrait(GameObject go, int servantId)
    {
        UITexture portrait = go.GetComponent<UITexture>();

        if (portrait == null)
        {
            portrait = go.AddComponent<UITexture>();
        }

        if (portrait != null)
        {
            portrait.mainTexture = GetHeroPortraitTexture(servantId, "UINPCFANG_");
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false and leaves the icon untouched when the icon is null or the load fails.
    /// Otherwise it sets the texture and the shared material matching bOpen.
    /// </summary>
    public static bool SetSkillIconTexture(UITexture icon, string configIconName, bool bOpen)
    {
        if (icon != null)
        {
            string path = SysInfosVars.GetPNGFileName(configIconName);

            Texture2D texture2D = ResourceModule.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);

            if (texture2D != null)
            {
                icon.mainTexture = texture2D;
                if (bOpen)
                    icon.material = NormalMat;
                else
                    icon.material = GreyMat;
                return true;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Reads a six-digit hex string, e.g. "FF8000" gives R 255, G 128, B 0; null or empty gives
    /// white. A string that is not hex makes Convert.ToUInt32 throw.
    /// </summary>
    public static Color ConvertColor(string colorStr)
    {
        uint R = 255;
        uint G = 255;
        uint B = 255;

        if (colorStr != null && colorStr.Length > 0)
        {
            uint hex = Convert.ToUInt32(colorStr, 16);
            R = hex >> 16;
            G = (hex & 0x00ff00) >> 8;
            B = hex & 0x0000ff;
        }
        return new Color(R / 255f, G / 255f, B / 255f);
    }

    private int _itemId;
    /// <summary>
    /// Star, rank and level persist between SetData calls and are only overwritten by positive
    /// arguments or DB lookups.
    /// </summary>
    private int _star;
    private int _rank;
    private int _level;
    private bool showCount = false;
    private GameItemType _itemType;

    /// <summary>
    /// Forwards only to the level label.
    /// </summary>
    public void Invalidate()
    {
        LevelLabel.Invalidate(false);
    }
}

/// <summary>
/// Holds widget references assigned on the prefab so init can skip name lookups. Any field left
/// null here is copied as null, and init dereferences the frame, icon and suit right away.
/// </summary>
public class UIItemHeadObjRef : MonoBehaviour
{
    public UISprite RankBgSprite = null;
    public UITexture IconSprite = null;
    public UILabel CountLabel = null;
    public UISprite SuiPianIconSprite = null;
    public UISprite SuiPianXiaoSprite = null;
    public UISprite MentalSuit = null;
    public UIGrid StarGrid = null;
    public GameObject StarPrefab = null;
    public UILabel LevelLabel = null;

    public GameObject EffectObject = null;

    public UISprite SpecialIcon = null;
}
