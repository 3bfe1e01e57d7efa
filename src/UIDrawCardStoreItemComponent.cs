/*
 * Shows one row of the draw-card store and lets the player buy it with an accumulated draw count.
 * SetData stores the shop record and calls initView. initView writes the rank-coloured name,
 * creates the item head once, sets the cost icon and the buy handler, and then calls UpdateView.
 * UpdateView reads the player's accumulated count for the matching drop type and shows either the
 * active or the grey buy button. It then calls updateCount to show chip progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDrawCardStoreItemComponent : MonoBehaviour
{
    UICommonItemHeadComponent itemHeadComponent;
    [SerializeField]
    GameObject HeadContainer;
    [SerializeField]
    UILabel NameLabel;
    [SerializeField]
    UILabel CountLabel;
    [SerializeField]
    UILabel CostLabel;
    [SerializeField]
    UISprite CostIconSprite;

    [SerializeField]
    GameObject BuyBtn;
    [SerializeField]
    GameObject BuyGreyBtn;

    /// <summary>
    /// Null until SetData runs; UpdateView returns early while it is null.
    /// </summary>
    HotShopStruct data = null;
    UIDragPanelOptimise dragPanel;
    UIDrawCardStoreWnd.DRAW_CARD_STORE_TYPE showType;

    /// <summary>
    /// Refreshed by UpdateView and read by the buy handler, so it is only as current as the last
    /// UpdateView call.
    /// </summary>
    int ownCount = 0;

    void initView()
    {
        GameItemType itemType = (GameItemType)data.BuyItemType;
        int itemId = data.BuyItemID;
        int itemCount = data.BuyItemCount;
        int itemQualityValue = -1;
        if (itemType == GameItemType.GAME_ITEM_TYPE_HERO)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemId);
            // HeroQulity is lowered by one before it is turned into a colour rank; equipment,
            // mental books and items use their rank value directly.
            ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertHeroQulityToColorRank(heroStruct.HeroQulity - 1));
            NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1851).Name, colorStruct.ColorFormatStr, heroStruct.Name);
        }
        else if (itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemId);
            NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1851).Name, ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);
        }
        else if (itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            MentalBookStruct mentalStruct = ViSealedDB<MentalBookStruct>.Data(itemId);
            NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1851).Name, ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(mentalStruct.MentalRankValue)).ColorFormatStr, mentalStruct.Name);
        }
        else if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemId);
            NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1851).Name, ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);
        }
        // The head is created once and reused when SetData is called again, so only its data is
        // replaced.
        if (itemHeadComponent == null)
        {
            GameObject go = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
            itemHeadComponent = go.transform.GetComponent<UICommonItemHeadComponent>();
            go.SetActive(true);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // Adds the drag-content component so that drags starting on the head still scroll the
            // shared panel.
            if (go.GetComponent<UIDragPanelOptimiseContent>() == null)
            {
                UIDragPanelOptimiseContent tmp = go.AddComponent<UIDragPanelOptimiseContent>();
                tmp.uiDragPanelOptimise = dragPanel;
            }
        }
        itemHeadComponent.SetEnableTips(true);
        itemHeadComponent.SetData(itemType, itemId, true, -1, itemCount, itemQualityValue);

        ItemStruct itemStructCost = ViSealedDB<ItemStruct>.Data(data.CostItemID);
        CostIconSprite.spriteName = itemStructCost.m_ItemIcon;
        UIEventListener.Get(BuyBtn).onClick = _OnBuyBtnClick;
        UpdateView();
    }

    void updateCount()
    {
        // Hidden by default, and only shown for item rows that are equipment chips or hero chips.
        CountLabel.gameObject.SetActive(false);
        GameItemType itemType = (GameItemType)data.BuyItemType;
        int itemId = data.BuyItemID;
        if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemId);
            NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1851).Name, ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);
            if (itemStruct.m_ItemType.Value == (byte)ItemType.ITEM_TYPE_EQUIP_CHIP)
            {
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                int curCount = LocalPlayerControler.Instance.GetItemCount((uint)itemStruct.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
                // The need count comes from the first entry of the equipment's compose list.
                int needCount = equipStruct.ComposeNeedList[0].NeedCount;
                CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curCount, needCount);
                CountLabel.gameObject.SetActive(true);
            }
            else if (itemStruct.m_ItemType.Value == (byte)ItemType.ITEM_TYPE_HERO_CHIP)
            {
                HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemStruct.m_ComposeID);
                int curCount = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                ReceiveDataServantInPlayerProperty servantData = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
                // For a hero the player does not own, the need is asked for at star 0; otherwise
                // it is asked for at the owned star.
                if (servantData == null)
                    CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curCount, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, 0));
                else
                {
                    int needCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, servantData.HeroStar.Value);
                    // A need of 0 switches to a text that only shows the current count.
                    if (needCount == 0)
                        CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1583).Name, curCount);
                    else
                        CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curCount, needCount);
                }
                CountLabel.gameObject.SetActive(true);
            }
        }
        // Places the count label 10 units right of the name's end; a name at x 0 with width 120
        // puts it at x 130.
        if (CountLabel.gameObject.activeInHierarchy)
            CountLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10, CountLabel.transform.localPosition.y, CountLabel.transform.localPosition.z);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="dragPanel"></param>
    public void SetData(HotShopStruct data, UIDragPanelOptimise dragPanel, UIDrawCardStoreWnd.DRAW_CARD_STORE_TYPE showType)
    {
        this.data = data;
        this.dragPanel = dragPanel;
        this.showType = showType;
        initView();
    }

    void _OnBuyBtnClick(GameObject go)
    {
        //检查消耗数量
        if (ownCount < data.CostItemCount)
            return;
        PlayerCellInvoker.PlayerRequestBuyHotItems(Player.LocalPlayer, (uint)data.ID);
    }

    public void UpdateView()
    {
        if (this.data == null)
            return;
        ownCount = 0;
        // The drop-type key is the cost item id minus 20; for example, a cost item 22 reads drop
        // type 2.
        uint dropType = (uint)(data.CostItemID - 20);
        ReceiveDataDropItemProperty itemProperty = null;
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32(dropType), out itemProperty);
        if (itemProperty != null)
            ownCount = itemProperty.HotAccumulateCount.Value;
        // Both buttons are hidden first, so exactly one of them ends up shown.
        BuyBtn.gameObject.SetActive(false);
        BuyGreyBtn.gameObject.SetActive(false);
        if (ownCount < data.CostItemCount)
        {
            BuyGreyBtn.gameObject.SetActive(true);
            CostLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1852).Name, data.CostItemCount);
        }
        else
        {
            BuyBtn.gameObject.SetActive(true);
            CostLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1853).Name, data.CostItemCount);
        }
        updateCount();
    }
}
