/*
 * Builds the item-tracking window: for one RewardItems it shows the item's head icon and its name
 * in rank colour, a progress line for equipment and hero chips, and a grid of rows for the ways
 * the item can be obtained. SetData stores the reward and calls initView, which tears down the
 * previous rows before building new ones, so one window instance can be refilled for another item.
 * There are two kinds of row: UITrackBuyItemComponent rows for the four purchasable virtual items,
 * and UITrackJumpItemComponent rows for each loot node with a positive value. Both lists are kept
 * so that RemoveEventListener can detach the rows' callbacks. Closing either returns to the parent
 * controller or destroys the resident window, and the two Switch methods close this window before
 * opening the VIP tip.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIItemTrackWndComponent : BaseWinPanel
{
    private GameObject CloseBtn;
    private UILabel NameLabel;
    private GameObject HeadContainer;
    /// <summary>
    /// Public because UITrackJumpItemComponent.OnSweepBtnClick reads it back through the window
    /// instance's Comp when handing tracking data to the level info window.
    /// </summary>
    public RewardItems data;
    private UIGrid Grid;
    private GameObject TrackItemPrefab;
    private GameObject BuyItemPrefab;
    private UILabel DescLabel;
    /// <summary>
    /// Rows created by the latest initView, tracked only so RemoveEventListener can end their
    /// subscriptions; both lists are emptied at the start of every rebuild.
    /// </summary>
    private List<UITrackBuyItemComponent> BuyItemComponents = new List<UITrackBuyItemComponent>();
    private List<UITrackJumpItemComponent> TrackItemComponents = new List<UITrackJumpItemComponent>();

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.CloseBtn).onClick = new UIEventListener.VoidDelegate(this._CloseBtnOnClick);
    }

    public override void AddReference()
    {
        // The child paths must match the prefab hierarchy; Find returns null on a mismatch, so the
        // following .gameObject or GetComponent call would throw.
        this.CloseBtn = base.transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        this.NameLabel = base.transform.Find("AnchorCenter/NameLabel").GetComponent<UILabel>();
        this.HeadContainer = base.transform.Find("AnchorCenter/HeadContainer").gameObject;
        this.Grid = base.transform.Find("AnchorCenter/ScrollView/Grid").GetComponent<UIGrid>();
        this.TrackItemPrefab = base.transform.Find("AnchorCenter/TrackItemPrefab").gameObject;
        this.BuyItemPrefab = base.transform.Find("AnchorCenter/BuyItemPrefab").gameObject;
        this.DescLabel = base.transform.Find("AnchorCenter/DescLabel").GetComponent<UILabel>();
        base.AddReference();
    }

    /// <summary>
    /// When the window is hosted under a parent controller, the parent's Back handles closing;
    /// otherwise the window is opened as a resident window and is destroyed through cWndManager.
    /// The UI sound plays in both cases. The default argument lets code call it directly, as the
    /// Switch methods do.
    /// </summary>
    private void _CloseBtnOnClick(GameObject go = null)
    {
        if (base._GetController().GetParent() != null)
        {
            base._GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[0x18], 150, 1f);
    }

    private void initView()
    {
        // Ends the old rows' property subscriptions before the lists are cleared, so rows from the
        // previous item do not keep receiving counter updates after they are destroyed.
        this.RemoveEventListener();
        this.TrackItemComponents.Clear();
        this.BuyItemComponents.Clear();
        // This loop only ends because NGUITools.Destroy detaches each child from its parent right
        // away; Unity's Object.Destroy on its own defers removal until the end of the frame, so
        // childCount would not drop and the loop would never exit.
        while (this.HeadContainer.transform.childCount > 0)
        {
            GameObject child = this.HeadContainer.transform.GetChild(0).gameObject;
            NGUITools.Destroy(child);
        }
        while (this.Grid.transform.childCount > 0)
        {
            GameObject child = this.Grid.transform.GetChild(0).gameObject;
            NGUITools.Destroy(child);
        }
        // Default description; only the equipment-chip and hero-chip branches below overwrite it.
        this.DescLabel.text = this._GetTextName(0x191e0);
        GameObject headObject = null;
        ViStaticArray<LootNode> lootNodes;
        int itemID = (int) this.data.ItemID;
        int count = 1;
        // Each branch creates the head icon under HeadContainer, looks the item up in its own
        // table, colours the name by that table's rank field and picks that table's loot list,
        // which feeds the rows built below.
        if (this.data.ItemType == (int) GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            headObject = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
            UICommonItemHeadComponent headComponent = headObject.transform.GetComponent<UICommonItemHeadComponent>();
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, itemID, true, -1, count, 0, 0, false, false,0);
            EquipStruct structAtIndex = ViSealedDB<EquipStruct>.Data(itemID);
            // NGUI colour markup. For example, a ColorFormatStr of ff0000 and the name Sword give
            // "[ff0000]Sword[-]", which closes the colour after the name.
            this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(structAtIndex.EquipRankValue)).ColorFormatStr, structAtIndex.Name);
            lootNodes = structAtIndex.LootNodeList;
        }
        else if (this.data.ItemType == (int) GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            headObject = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
            UICommonItemHeadComponent headComponent = headObject.transform.GetComponent<UICommonItemHeadComponent>();
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, itemID, true, -1, count, 0, 0, false, false,0);
            headComponent.ShowBetterMentalTipView(0);
            MentalBookStruct structAtIndex = ViSealedDB<MentalBookStruct>.Data(itemID);
            this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(structAtIndex.MentalRankValue)).ColorFormatStr, structAtIndex.Name);
            lootNodes = structAtIndex.LootNodeList;
        }
        else
        {
            headObject = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform);
            UICommonItemHeadComponent headComponent = headObject.transform.GetComponent<UICommonItemHeadComponent>();
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemID, true, -1, count, 0, 0, false, false,0);
            ItemStruct structAtIndex = ViSealedDB<ItemStruct>.Data(itemID);
            this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(structAtIndex.m_ItemRank)).ColorFormatStr, structAtIndex.Name);
            lootNodes = structAtIndex.m_kLootList;
            // For an equipment chip, the owned count is compared with only the first entry of the
            // composed equipment's ComposeNeedList. For example, owning 12 chips against a need of
            // 30 formats the text with 12 and 30.
            if (structAtIndex.m_ItemType.Value == (int) ItemType.ITEM_TYPE_EQUIP_CHIP)
            {
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(structAtIndex.m_ComposeID);
                int itemCount = LocalPlayerControler.Instance.GetItemCount((uint) structAtIndex.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
                int needCount = equipStruct.ComposeNeedList[0].NeedCount;
                this.DescLabel.text = string.Format(this._GetTextName(0x191ea), itemCount, needCount);
            }
            else if (structAtIndex.m_ItemType.Value == (int) ItemType.ITEM_TYPE_HERO_CHIP)
            {
                // The count comes from the hero's ChipID rather than from the tracked item ID. An
                // unowned hero uses the need at star 0, and an owned hero uses the need at its
                // current HeroStar.
                HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(structAtIndex.m_ComposeID);
                int chipCount = LocalPlayerControler.Instance.GetItemCount((uint) heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                ReceiveDataServantInPlayerProperty servantInPlayerPropertyByTemplateId = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
                if (servantInPlayerPropertyByTemplateId == null)
                {
                    this.DescLabel.text = string.Format(this._GetTextName(0x191f4), chipCount, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, 0));
                }
                else
                {
                    int needChipCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, servantInPlayerPropertyByTemplateId.HeroStar.Value);
                    // A need of zero gets a fixed text instead of a count pair, so a "12/0" line
                    // is never shown.
                    if (needChipCount == 0)
                    {
                        this.DescLabel.text = this._GetTextName(0x191fe);
                    }
                    else
                    {
                        this.DescLabel.text = string.Format(this._GetTextName(0x19208), chipCount, needChipCount);
                    }
                }
            }
        }
        // Every branch above assigns headObject. The new icon is then activated and reset to unit
        // scale at the container's origin.
        if (headObject != null)
        {
            headObject.SetActive(true);
            headObject.transform.localScale = new Vector3(1f, 1f, 1f);
            headObject.transform.localPosition = Vector3.zero;
        }
        // Only these four virtual IDs get a buy row, and it is added to the grid before any loot
        // rows.
        if (((itemID == (int) VirtualItemID.GAME_ITEM_ID_TILI) || (itemID == (int) VirtualItemID.GAME_ITEM_ID_JINLI)) || ((itemID == (int) VirtualItemID.GAME_ITEM_ID_GOLD) || (itemID == (int) VirtualItemID.GAME_ITEM_ID_ZHENQI)))
        {
            GameObject go = NGUITools.AddChild(this.Grid.gameObject, this.BuyItemPrefab);
            go.SetActive(true);
            UITrackBuyItemComponent component = go.GetComponent<UITrackBuyItemComponent>();
            if (component == null)
            {
                component = go.AddComponent<UITrackBuyItemComponent>();
            }
            component.SetData(itemID, this._GetController());
            this.BuyItemComponents.Add(component);
        }
        for (int i = 0; i < lootNodes.Length; i++)
        {
            LootNode item = lootNodes[i];
            // Loot nodes whose LootValue is zero or negative get no row.
            if (item.LootValue > 0)
            {
                GameObject go = NGUITools.AddChild(this.Grid.gameObject, this.TrackItemPrefab);
                go.SetActive(true);
                // The prefab may lack the component, so it is added when missing and SetData still
                // works.
                UITrackJumpItemComponent component = go.GetComponent<UITrackJumpItemComponent>();
                if (component == null)
                {
                    component = go.AddComponent<UITrackJumpItemComponent>();
                }
                component.SetData(item, this._GetController());
                this.TrackItemComponents.Add(component);
            }
        }
        // Forces the grid to lay out the new children immediately instead of waiting for its next
        // update.
        this.Grid.repositionNow = true;
        this.Grid.Reposition();
    }

    /// <summary>
    /// Besides the base listeners, ends every row's subscriptions. initView also calls it before a
    /// rebuild.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        for (int i = 0; i < this.BuyItemComponents.Count; i++)
        {
            this.BuyItemComponents[i].RemoveEventListener();
        }
        for (int j = 0; j < this.TrackItemComponents.Count; j++)
        {
            this.TrackItemComponents[j].RemoveEventListener();
        }
    }

    public void SetData(RewardItems data)
    {
        this.data = data;
        this.initView();
    }

    public void SwitchToGoldTip(int targetVipLevel, int gold)
    {
        // The parent is read before closing, so the tip opens under the same parent this window
        // had.
        ViewController parent = base._GetController().GetParent();
        this._CloseBtnOnClick(null);
        // Without a parent the tip opens on its own as a resident window, which its close destroys.
        if (parent != null)
        {
            parent.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        }
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
    }

    public void SwitchToVipTip(int targetVipLevel)
    {
        // The VIP tip opens only when there is a parent controller. With no parent, the call just
        // closes this window.
        ViewController parent = base._GetController().GetParent();
        this._CloseBtnOnClick(null);
        if (parent != null)
        {
            parent.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, targetVipLevel, 0);
        }
    }
}
