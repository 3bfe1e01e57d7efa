/*
 * Shows one row of a discount store: the item's discount label, a head icon with a name and an
 * owned/needed count, the original and discounted price, and a buy button or an already-bought
 * mark. The RefreshData overloads load the shop template from Data.TemplateID and then run four
 * display steps in a fixed order. The first step stores the discount ratio that the price step
 * later reads. The price step also stores the discounted cost that the buy click checks against
 * the player's holdings before it sends a purchase request with BuyIndex.
 */
using UnityEngine;

public class DiscountStoreItem : BaseWinCompBehavior
{
    public UILabel          DiscountLb;
    public Transform        HeadItemTrans;
    public UILabel          ItemNameLb;
    public UILabel          ItemCountLb;
    public UISprite         oldCostSprite;
    public UILabel          oldCostLb;
    public UISprite         newCostSprite;
    public UILabel          newCostLb;
    public UISprite         AlreadlySprite;
    public GameObject       BuyBtnObj;
    public UILabel          BuyBtnLb;

    /// <summary>
    /// Set once through InitDragPanel and handed to each newly created head icon's
    /// UIDragPanelOptimiseContent, so dragging on the icon reaches this panel.
    /// </summary>
    public UIDragPanelOptimise dragPanel;

    public MarketShopItemProperty Data { get; private set; }
    public MarketShopStruct theStruct { get; private set; }
    /// <summary>
    /// Only the TimeLimitDiscountItem overload of RefreshData sets this; the MarketShopItemProperty
    /// overload leaves the previous value in place.
    /// </summary>
    public uint BuyIndex { get; private set; }
    public ItemStruct theCostItemStruct { get; private set; }

    /// <summary>
    /// Written by TheDiscountLbShow as either the raw rate (below 10) or a fraction, then
    /// normalised by TheDiscountCostShow to a value of 1 or less.
    /// </summary>
    private float theDiscountRatio;
    /// <summary>
    /// Pre-discount price shown on the old-cost label, derived from the configured cost divided by
    /// the ratio.
    /// </summary>
    private int CurCostNum;
    /// <summary>
    /// Configured cost of the first cost entry, which is the price actually charged; BuyBtnOnClick
    /// compares holdings against it.
    /// </summary>
    private int DiscountCoustNum;

    #region Unity Func

    void Awake()
    {
        BuyBtnLb.text = _GetTextName(1003);
        // The button label and click handler are wired once in Awake, so refreshing the row with
        // new data does not add handlers.
        UIEventListener.Get(BuyBtnObj).onClick = BuyBtnOnClick;
    }

    #endregion

    #region BtnCallBack
    void BuyBtnOnClick(GameObject go)
    {
        // Owned count of the first cost entry's item, which is compared with DiscountCoustNum set
        // by the last TheDiscountCostShow.
        int num = LocalPlayerControler.Instance.GetItemCount((uint)theStruct.ShopItemNodeList[Data.RandomIndex].CostNeedNodeList[0].ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);
        VirtualItemID CostItemType = (VirtualItemID)theStruct.ShopItemNodeList[Data.RandomIndex].CostNeedNodeList[0].ItemID;
        // Only gold and money are checked locally; for any other cost item the request goes
        // straight to the server.
        if (CostItemType == VirtualItemID.GAME_ITEM_ID_GOLD)
        {
            if (num < DiscountCoustNum)
            {
                string OperationStr = ViSealedDB<UITextStruct>.GetData(72).Name; //钻石不足、操作
                // The notice window is activated before ShowMessage so the message has a visible
                // window to appear in.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, OperationStr);
                return;
            }
        }
        else if (CostItemType == VirtualItemID.GAME_ITEM_ID_MONEY)
        {
            if (num < DiscountCoustNum)
            {
                string OperationStr = ViSealedDB<UITextStruct>.GetData(287).Name; //元宝不足、操作
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, OperationStr);
                return;
            }
        }
        // The purchase is identified by BuyIndex, not by the template ID.
        AllWndInstance.Instance.DiscountStoreWndInstance.RequestBuyRechargeShopItem(BuyIndex);
    }
    #endregion 

    public void InitDragPanel(UIDragPanelOptimise _dragPanel)
    {
        // Only the first non-null panel is kept; later calls while a panel is already set are
        // ignored.
        if (dragPanel == null)
        {
            dragPanel = _dragPanel;
        }
    }
    void BtnState()
    {
        // AlreadyBuy values other than 0 and 1 leave the button and the mark as they were.
        if (Data.AlreadyBuy == 0)
        {
            BuyBtnObj.SetActive(true);
            AlreadlySprite.gameObject.SetActive(false);
        }
        else if (Data.AlreadyBuy == 1)
        {
            BuyBtnObj.SetActive(false);
            AlreadlySprite.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Display steps run only when the template exists, and the label step has to come before the
    /// cost step because the cost step reads theDiscountRatio.
    /// </summary>
    public void RefreshData(UIDiscountStoreActivityWndComponent.TimeLimitDiscountItem theDiscountItem)
    {
        this.Data = theDiscountItem.theProperty;
        this.BuyIndex = theDiscountItem.theIndex;
        this.theStruct = ViSealedDB<MarketShopStruct>.GetData(this.Data.TemplateID);
        if (this.theStruct != null)
        {
            TheDiscountLbShow();
            TheDiscountItemHeadShow();
            TheDiscountCostShow();
            BtnState();
        }
    }
    public void RefreshData(MarketShopItemProperty data)
    {
        this.Data = data;
        this.theStruct = ViSealedDB<MarketShopStruct>.GetData(this.Data.TemplateID);
        if (this.theStruct != null)
        {
            TheDiscountLbShow();
            TheDiscountItemHeadShow();
            TheDiscountCostShow();
            BtnState();
        }
    }

    #region fun
    private void TheDiscountLbShow()
    {
        // Stays 0 when there is no template, so the ratio is cleared as well.
        float theDiscount = 0f;
        if(theStruct != null)
        {
            // A rate below 10 is shown as is and kept as is (8 shows "8", ratio 8). A larger rate
            // is shown divided by 10 and stored divided by 100 (75 shows 7.5, ratio 0.75).
            if (theStruct.ShopItemNodeList[Data.RandomIndex].SaleOffRate < 10)
            {
                DiscountLb.text = theStruct.ShopItemNodeList[Data.RandomIndex].SaleOffRate + _GetTextName(479);
                theDiscount = theStruct.ShopItemNodeList[Data.RandomIndex].SaleOffRate;
            }
            else
            {
                DiscountLb.text = theStruct.ShopItemNodeList[Data.RandomIndex].SaleOffRate / 10f + _GetTextName(479);
                theDiscount = theStruct.ShopItemNodeList[Data.RandomIndex].SaleOffRate / 100f;
            }
        }
        theDiscountRatio = theDiscount;
    }
    private void TheDiscountItemHeadShow()
    {
        if (theStruct != null)
        {
            RewardStruct.RewardNode Reward = new RewardStruct.RewardNode();
            Reward.ItemID = theStruct.ShopItemNodeList[Data.RandomIndex].BuyItemID;
            Reward.ItemCount = theStruct.ShopItemNodeList[Data.RandomIndex].BuyItemCount;
            Reward.ItemType = theStruct.ShopItemNodeList[Data.RandomIndex].BuyItemType;
            // An item ID of 0 skips the whole head and name update, so the previous icon and name
            // stay on screen.
            if (Reward.ItemID != 0)
            {
                // All existing heads, including inactive ones, are destroyed before one new head
                // is created, so refreshing a reused row leaves a single icon.
                UICommonItemHeadComponent[] comps = HeadItemTrans.GetComponentsInChildren<UICommonItemHeadComponent>(true);
                for (int i = 0, imax = comps.Length; i < imax; i++)
                {
                    UICommonItemHeadComponent comp = comps[i];
                    GameObject.Destroy(comp.gameObject);
                }
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(HeadItemTrans);
                UICommonItemHeadComponent itemHeadComp = itemHead.GetComponent<UICommonItemHeadComponent>();
                itemHeadComp.SetEnableTips(true);
                itemHeadComp.SetData((GameItemType)Reward.ItemType.Value, Reward.ItemID, true, -1, Reward.ItemCount, 0, 0, false, false, 0);
                itemHead.transform.localScale = new Vector3(0.64f, 0.64f, 1);
                UIDragPanelOptimiseContent theUIDragPanelOptimiseContent = itemHead.GetComponent<UIDragPanelOptimiseContent>();
                if(theUIDragPanelOptimiseContent == null)
                {
                    theUIDragPanelOptimiseContent = itemHead.AddComponent<UIDragPanelOptimiseContent>();
                }
                // The drag target is linked to the head icon only after the head exists. If
                // InitDragPanel has not been called yet, the head receives null.
                theUIDragPanelOptimiseContent.uiDragPanelOptimise = dragPanel;

                ItemStruct TheStruct = ViSealedDB<ItemStruct>.GetData(Reward.ItemID);
                // The item name is wrapped in a colour tag picked from the item's rank.
                string TheStr = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(TheStruct.m_ItemRank)).ColorFormatStr, TheStruct.Name);
                string ComposeStr = string.Empty;
                // The count suffix depends on the item type. Heroes, equipment and magic get
                // "owned, needed" text through format 1582 (or 1583 with a single value). Every
                // other type gets no suffix.
                if (TheStruct.m_ItemType == GameItemType.GAME_ITEM_TYPE_HERO)
                {
                    HeroStruct CurServantStruct = ViSealedDB<HeroStruct>.Data(TheStruct.m_ComposeID);
                    int CurChipCount = LocalPlayerControler.Instance.GetItemCount((uint)CurServantStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                    //已拥有该侍从 需要碎片
                    ReceiveDataServantInPlayerProperty _ServantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurServantStruct.ID);
                    // A hero the player does not have shows its need at star 0. An owned hero
                    // shows its need at the current star.
                    if (_ServantInPlayerProperty == null)
                        ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, CurChipCount, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(CurServantStruct.ID, 0));
                    else
                    {
                        int serantneedcount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(CurServantStruct.ID, _ServantInPlayerProperty.HeroStar.Value);
                        // A need of 0 switches to format 1583, which takes only the owned chip
                        // count.
                        if (serantneedcount == 0)
                        {
                            ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1583).Name, CurChipCount);
                        }
                        else
                        {
                            ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, CurChipCount, serantneedcount);
                        }
                    }
                }
                else if (TheStruct.m_ItemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
                {
                    EquipStruct everequip = ViSealedDB<EquipStruct>.Data(TheStruct.m_ComposeID);
                    // The owned count is read for the shop item's own ID, and the needed amount
                    // comes from the first compose entry of the equipment.
                    int curequipcount = LocalPlayerControler.Instance.GetItemCount((uint)TheStruct.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
                    int neednum = everequip.ComposeNeedList[0].NeedCount;
                    ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curequipcount, neednum);
                }
                else if (TheStruct.m_ItemType == GameItemType.GAME_ITEM_TYPE_MAGIC)
                {
                    MagicStruct everMagic = ViSealedDB<MagicStruct>.Data(TheStruct.m_ComposeID);
                    // The hero template is looked up with the same compose ID as the magic
                    // template, and ownership of that hero decides which need table is used.
                    HeroStruct CurServantStruct = ViSealedDB<HeroStruct>.Data(TheStruct.m_ComposeID);
                    ReceiveDataServantInPlayerProperty _ServantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurServantStruct.ID);
                    int curMagicChips = LocalPlayerControler.Instance.GetItemCount((uint)everMagic.ComposeNeedList[0].ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);
                    if (_ServantInPlayerProperty == null)
                    {
                        int neednum = everMagic.ComposeNeedList[0].NeedCount;
                        ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curMagicChips, neednum);
                    }
                    else
                    {
                        if (_ServantInPlayerProperty.MagicProperty.MagicStar > 0)
                        {
                            // The star table key is compose ID times 1000 plus the current magic
                            // star, e.g. compose ID 12 at star 3 gives 12003.
                            MagicStarStruct CurMagicStarStruct = ViSealedDB<MagicStarStruct>.Data(TheStruct.m_ComposeID * 1000 + _ServantInPlayerProperty.MagicProperty.MagicStar.Value);
                            int neednum = CurMagicStarStruct.UpgradeNeedNodeList[0].ItemCount;
                            ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curMagicChips, neednum);
                        }
                        else
                        {
                            int neednum = everMagic.ComposeNeedList[0].NeedCount;
                            ComposeStr = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name, curMagicChips, neednum);
                        }

                    }
                }
                else
                {
                    ComposeStr = string.Empty;
                }
                ItemNameLb.text = TheStr + ComposeStr;
            }
        }
    }
    private void TheDiscountCostShow()
    {
        if (theStruct != null)
        {
            // A ratio above 1 came from a rate below 10 and is scaled down, e.g. 8 becomes 0.8. A
            // ratio already at 1 or below is left as it is.
            if (theDiscountRatio > 1)
            {
                theDiscountRatio = theDiscountRatio / 10;
            }
            // Original price is the configured cost divided by the ratio and truncated to an int,
            // e.g. cost 60 at 0.75 gives 80, and cost 80 at 0.8 gives 100.
            CurCostNum = (int)(theStruct.ShopItemNodeList[Data.RandomIndex].CostNeedNodeList[0].ItemCount / theDiscountRatio);
            int CurCostID = theStruct.ShopItemNodeList[Data.RandomIndex].CostNeedNodeList[0].ItemID;
            oldCostLb.text = CurCostNum.ToString();

            UISprite CostNumBg = oldCostLb.transform.GetChild(0).GetComponent<UISprite>();
            // The first child of the old-cost label is a background sprite, widened to the label
            // width plus 6.
            CostNumBg.width = oldCostLb.width + 6;
            Debug.Log("the cost Ratio: " + theDiscountRatio);
            DiscountCoustNum = theStruct.ShopItemNodeList[Data.RandomIndex].CostNeedNodeList[0].ItemCount;
            newCostLb.text = DiscountCoustNum.ToString();
            // Both cost icons use the name of the UISpriteItemIconNameType value equal to the cost
            // item ID.
            string IconStr = ((UISpriteItemIconNameType)CurCostID).ToString();
            oldCostSprite.spriteName = IconStr;
            newCostSprite.spriteName = IconStr;
        }  
    }

    #endregion 
}
