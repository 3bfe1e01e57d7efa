/*
 * Store item detail panel. SetData builds an item head under the icon and colors the name by rank
 * according to the item type. It also shows the owned count, the purchase count and one price
 * entry per cost node. The Buy button sends a purchase request for the shop type and goes back.
 * AddReference must run before SetData and AddEventListener, since it looks up every label, sprite
 * and the attribute list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIStoreItemInfoComponent : BaseWinPanel
{
    GameObject _backBtn;
    UILabel _numLabel;
    UILabel _buyNumLabel;
    UILabel _nameLabel;

    UISprite _iconSprite;
    UISprite _rankSprite;

    GameObject _buyBtn;

    UILabel _equipDesLabel;

    UILabel _desLabel;

    EnitityAttributeList _attributeList;

    StoreItemProperty _property;

    private GameObject _itemObj;

    private UIGridContainer GcPrize;

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }


    public override void AddReference()
    {
        base.AddReference();

        _backBtn = transform.Find("Board/Close").gameObject;
        _buyBtn = transform.Find("Board/Buy").gameObject;
        
        _numLabel = transform.Find("Board/Item/Num").GetComponent<UILabel>();
        _nameLabel = transform.Find("Board/Item/Name").GetComponent<UILabel>();
        _buyNumLabel = transform.Find("Board/BuyNum").GetComponent<UILabel>();
        GcPrize = transform.Find("Board/Item/GcPrize").GetComponent<UIGridContainer>();
        _desLabel = transform.Find("Board/Item/Des").GetComponent<UILabel>();
        _equipDesLabel = transform.Find("Board/Item/Des1").GetComponent<UILabel>();

        _iconSprite = transform.Find("Board/Item/Icon").GetComponent<UISprite>();
        _rankSprite = transform.Find("Board/Item/Rank").GetComponent<UISprite>();

        _attributeList = transform.Find("Board/Item/AttributeList").GetComponent<EnitityAttributeList>();
        _attributeList.AddReference();
        // The visible size is set to AttrbuiteIDMax once, before any SetData fills the list.
        _attributeList.InitVisibleSize((int)AttrbuiteID.AttrbuiteIDMax);

    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // These assignments replace any earlier onClick handler on the two buttons.
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_buyBtn).onClick = _BuyBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(StoreItemProperty property)
    {
        _property = property;
        int _itemCount = _property.ItemCount;
        
        // The previous item head is destroyed before a new one is created under the icon sprite,
        // so repeated SetData calls keep a single head.
        if (_itemObj != null)
        {
            NGUITools.Destroy(_itemObj);
        }
        
        _itemObj = UICommonItemHeadComponent.CreateItemGameObject(_iconSprite.transform);
        UICommonItemHeadComponent _comHeadComp = _itemObj.GetComponent<UICommonItemHeadComponent>();
        _comHeadComp.SetEnableTips(true);
        _comHeadComp.SetData((GameItemType)_property.ItemType, (int)_property.ItemID, true, -1, _itemCount, 0, 0, false);
        _itemObj.SetActive(true);
        // Scale and position are reset so the head sits at the icon's origin at unit size.
        _itemObj.transform.localScale = new Vector3(1, 1, 1);
        _itemObj.transform.localPosition = new Vector3(0, 0, 0);

        // The name color comes from the rank field of the matching table: equip rank, mental-book
        // rank, a servant rank derived from hero stars, or item rank for everything else.
        if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            EquipStruct _equipStruct = ViSealedDB<EquipStruct>.Data(_property.ItemID);
            
            // Wrapped as [color]name[-], the color-tag form NGUI labels read.
            _nameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(_equipStruct.EquipRankValue)).ColorFormatStr, _equipStruct.Name);
        }
        else if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_MENTAL_BOOK)
        {
            MentalBookStruct _structData = ViSealedDB<MentalBookStruct>.Data(_property.ItemID);
            _nameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(_structData.MentalRankValue)).ColorFormatStr, _structData.Name);
            _comHeadComp.ShowBetterMentalTipView();
        }
        else if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_HERO)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(_property.ItemID);
            // Hero color rank is derived from StarValue through the servant window's
            // ServantShowRank before the conversion to a color rank.
            ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(heroStruct.StarValue)));
            
            _nameLabel.text = string.Format("[{0}]{1}[-]", colorStruct.ColorFormatStr, heroStruct.Name);
        }
        else
        {
            ItemStruct _itemStruct = ViSealedDB<ItemStruct>.Data(_property.ItemID);
            _nameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(_itemStruct.m_ItemRank)).ColorFormatStr, _itemStruct.Name);
            
            // Only the generic-item branch toggles the attribute list and the two descriptions:
            // equip-property bag items show attributes plus Des1, and other items show Des alone;
            // the other types leave them as last set.
            if (_itemStruct.m_ItemViewType == (int)GameItemViewType.EQUIPPROP_BAG_DATA)
            {
                _attributeList.gameObject.SetActive(true);
                _equipDesLabel.gameObject.SetActive(true);
                _desLabel.gameObject.SetActive(false);
                _SetItemAttrInfo(_itemStruct);
                _equipDesLabel.text = _itemStruct.m_Describe;
            }
            else
            {
                _attributeList.gameObject.SetActive(false);
                _equipDesLabel.gameObject.SetActive(false);
                _desLabel.gameObject.SetActive(true);
                _desLabel.text = _itemStruct.m_Describe;
            }
        }
        
        // Count text: equip chips show the owned count against the first compose requirement, hero
        // chips compare owned chips with the count the servant needs, and everything else shows
        // the owned count alone.
        if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct _ItemStructData = ViSealedDB<ItemStruct>.Data(_property.ItemID);
            
            //装备类型
            if (_ItemStructData.m_ItemType.Value == (int)ItemType.ITEM_TYPE_EQUIP_CHIP)
            {
                EquipStruct mData = ViSealedDB<EquipStruct>.Data(_ItemStructData.m_ComposeID);
                int _num = LocalPlayerControler.Instance.GetItemCount((uint)_ItemStructData.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
                int _needNum = mData.ComposeNeedList[0].NeedCount;
                _numLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103950).Name, _num, _needNum);
            }
            else if (_ItemStructData.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)
            {
                HeroStruct _heroStruct = ViSealedDB<HeroStruct>.Data(_ItemStructData.m_ComposeID);
                int _num = LocalPlayerControler.Instance.GetItemCount((uint)_heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                ReceiveDataServantInPlayerProperty _mHeroData = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(_heroStruct.ID);
                // With no owned servant the requirement at star 0 is used; an owned one uses its
                // current star, and a need of 0 shows text 103970 with no numbers.
                if (_mHeroData == null)
                {
                    int _currNeed = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(_heroStruct.ID, 0);
                    _numLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103960).Name, _num, _currNeed);
                }
                else
                {
                    int _needNum = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(_heroStruct.ID, _mHeroData.HeroStar.Value);
                    if (_needNum == 0)
                    {
                        _numLabel.text = ViSealedDB<UITextStruct>.GetData(103970).Name;
                    }
                    else
                    {
                        _numLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103980).Name, _num, _needNum);
                    }
                }
            }
            else
            {
                // Plain items count as GAME_ITEM_TYPE_ITEM here, while 714 counts other types
                // under their own item type.
                _numLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103990).Name, LocalPlayerControler.Instance.GetItemCount(_property.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM));
            }
        }
        else
        {
            _numLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(104000).Name, LocalPlayerControler.Instance.GetItemCount(_property.ItemID, (GameItemType)_property.ItemType));
        }

        // 编号货币显示处理

        _buyNumLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(104010).Name, _property.ItemCount);

        // The grid is resized to one entry per cost node, then each entry's Price, CoinBg and
        // ItemParent children are filled.
        GcPrize.MaxCount = property.CostNeedNodeList.Count;
        for (int i = 0; i < GcPrize.MaxCount; i++)
        {
            Transform trans = GcPrize.controlList[i].transform;
            
            UILabel prizeLable = trans.Find("Price").GetComponent<UILabel>();
            UISprite coinBg = trans.Find("CoinBg").GetComponent<UISprite>();
            GameObject ItemParent = trans.Find("ItemParent").gameObject;

            SetPrize(property.CostNeedNodeList[i], prizeLable, coinBg, ItemParent);
        }
    }

    /// <summary>
    /// 设置花费
    /// </summary>
    private void SetPrize(MarketShopStruct.CostNeedNode costNode, UILabel prizeLable, UISprite coinBg, GameObject ItemParent)
    {
        prizeLable.text = costNode.ItemCount.ToString();
        // _SetPriceColor recolors every grid entry, so with n cost nodes it runs n times per
        // SetData; the colors depend only on owned counts, not on the price text.
        _SetPriceColor();
        
        ItemStruct _itemStruct = ViSealedDB<ItemStruct>.GetData(costNode.ItemID);
        
        // Resource costs show their icon on CoinBg, with a tip component added once and reused;
        // other items hide CoinBg and build an award item under ItemParent.
        if (_itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_RESOURCE)
        {
            coinBg.gameObject.SetActive(true);
            ItemParent.SetActive(false);
            coinBg.spriteName = _itemStruct.m_ItemIcon;
            UIItemTipPanelComponent comp = coinBg.GetComponent<UIItemTipPanelComponent>();
            if (comp == null)
            {
                comp = coinBg.gameObject.AddComponent<UIItemTipPanelComponent>();
                comp.init();
            }
            comp.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costNode.ItemID, costNode.ItemCount, 0);
        }
        else
        {
            coinBg.gameObject.SetActive(false);
            ItemParent.SetActive(true);
            UIJudianMainWnd.CreateAwardItem(ItemParent, (uint)costNode.ItemID, 1, 0.35f, 0.35f, 0.35f, 0, true, true);
        }
    }

    void _SetPriceColor()
    {
        for (int j = 0; j < GcPrize.MaxCount; j++)
        {
            Transform trans = GcPrize.controlList[j].transform;
            UILabel _price = trans.Find("Price").GetComponent<UILabel>();
            _SetPriceColor(_property.CostNeedNodeList[j], _price);
        }
    }

    void _SetPriceColor(MarketShopStruct.CostNeedNode costNode, UILabel priceLabel)
    {
        int _hasNum = LocalPlayerControler.Instance.GetItemCount((uint)costNode.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);
        ItemStruct _itemStruct = ViSealedDB<ItemStruct>.GetData(costNode.ItemID);
        // An owned count at or above the cost gives near-white text and anything less gives red,
        // so owning 50 against a cost of 80 turns the price red.
        if (_hasNum >= costNode.ItemCount)
        {
            priceLabel.color = new Color(247 / 255.0f, 244 / 255.0f, 240 / 255.0f, 1.0f);
        }
        else
        {
            priceLabel.color = new Color(255 / 255.0f, 0 / 255.0f, 0 / 255.0f, 1.0f);
        }
    }

    /// <summary>
    /// 设置物品属性
    /// </summary>
    /// <param name="itemStruct"></param>
    void _SetItemAttrInfo(ItemStruct itemStruct)
    {
        List<AttrbuiteData> _attrData = new List<AttrbuiteData>();
        // Attribute slots with AttrID 0 are skipped; the rest are copied in order, and the list is
        // then shown.
        for (int i = 0; i < itemStruct.m_kAttrList.Length; i++)
        {
            if (itemStruct.m_kAttrList[i].AttrID == 0)
            {
                continue;
            }
            AttrbuiteData _attr = new AttrbuiteData();
            _attr.AttributeType = itemStruct.m_kAttrList[i].AttrID;
            _attr.AttributeValue = itemStruct.m_kAttrList[i].AttValue;
            _attrData.Add(_attr);
        }
        _attributeList.SetData(_attrData);
        _attributeList.Show();
    }

    private void _BuyBtnOnClick(GameObject go)
    {
        // Each shop type maps to its own buy request keyed by SlotID; an unlisted type sends
        // nothing but still goes back.
        switch (_property.Type)
        {
            case ShopType.MARKET_SHOP_TYPE_AREAN:
                PlayerCellInvoker.BuyArenaShopItem(Player.LocalPlayer, _property.SlotID);
                break;
            case ShopType.MARKET_SHOP_TYPE_NORMAL:
                PlayerCellInvoker.BuyNormalShopItem(Player.LocalPlayer, _property.SlotID);
                break;
            case ShopType.MARKET_SHOP_TYPE_CRAFT:
                PlayerCellInvoker.BuyCraftShopItem(Player.LocalPlayer, _property.SlotID);
                break;
            case ShopType.MARKET_SHOP_TYPE_SWORD:
                PlayerCellInvoker.BuySwordShopItem(Player.LocalPlayer, _property.SlotID);
                break;
			case ShopType.MARKET_SHOP_TYPE_WUDAO:
				PlayerCellInvoker.BuyWudaoShopItem(Player.LocalPlayer, _property.SlotID);
                break;
            case ShopType.MARKET_SHOP_TYPE_HERO:
                PlayerCellInvoker.BuyHeroShopItem(Player.LocalPlayer, _property.SlotID);
                break;
            case ShopType.MARKET_SHOP_TYPE_BOSS:
                PlayerCellInvoker.BuyBossShopItem(Player.LocalPlayer, _property.SlotID);
                break;

			case ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT:
				PlayerCellInvoker.BuyRoundFightShopItem(Player.LocalPlayer, _property.SlotID);
				break;
            default:
                break;
        }

        // Returns to the parent view right after sending, without waiting for a reply.
        _GetController().GetParent().Back();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        // Close only navigates back to the parent view.
        _GetController().GetParent().Back();
    }

}
