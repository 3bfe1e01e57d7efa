/*
 * Fills and drives one goods row of a store list from a StoreItemProperty. SetData builds a
 * reusable head icon, a name coloured by rank, an optional suit icon, a have/need count for
 * fragment-like items, the description, one price cell per cost node, and the buy or grey-buy
 * button for the shop's condition type. _property, set there, is what GetData returns and what the
 * price colouring and click handler read, so SetData must run before either. Reflesh, called from
 * outside, replays a one-second effect when the row sits between two marker heights.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArenaStoreItem : MonoBehaviour
{
	/// <summary>
	/// Raised with the row's property after a buy click passes every check; when unset it is
	/// skipped.
	/// </summary>
	public UIDelegate.Dele<StoreItemProperty> OnSelected;

	private UISprite IconSprite;

	private UILabel _nameLabel;
    private UILabel CountLabel;
    private StoreItemProperty _property;

    private GameObject _state;
    private GameObject _effectObject;

    private GameObject BtnBuy;
    private GameObject BtnGreyBuy;

    private UIGridContainer GcPrize;
    private UILabel LabDesc;

    private float _pointX1;         //对齐点
    private float _pointX2;         //消失点
    private bool _showEffect;
    private GameObject HeadContainer;
    /// <summary>
    /// Created on the first SetData and reused on later calls; only its data is replaced.
    /// </summary>
    private UICommonItemHeadComponent itemHeadComponent;
    /// <summary>
    /// Children are found by fixed paths, and the Point and Point1 markers must exist three parents
    /// above the row.
    /// </summary>
    private void InitView()
	{
		IconSprite = transform.Find("NameTable/IconSprite").GetComponent<UISprite>();
		_nameLabel = transform.Find("NameTable/NameLabel").GetComponent<UILabel>();
        CountLabel = transform.Find("NameTable/CountLabel").GetComponent<UILabel>();
		_state = transform.Find("State").gameObject;
        _effectObject = transform.Find("Effect_wupinshuaxin").gameObject;
		_effectObject.SetActive(false);

		GcPrize = transform.Find("GcPrize").GetComponent<UIGridContainer>();

	    // Both fields store world y values; Reflesh treats the row as in view when its y is below
	    // _pointX1 and above _pointX2.
	    _pointX1 = transform.parent.parent.parent.Find("Point").position.y;
	    _pointX2 = transform.parent.parent.parent.Find("Point1").position.y;

		BtnBuy = transform.Find("BtnBuy").gameObject;
		BtnGreyBuy = transform.Find("BtnGreyBuy").gameObject;

		LabDesc = transform.Find("LabDesc").GetComponent<UILabel>();
	    HeadContainer = transform.Find("HeadContainer").gameObject;
		UIEventListener.Get(BtnBuy).onClick = _OnClick;
        UIEventListener.Get(BtnGreyBuy).onClick = _OnClickForGray;

	}

	/// <summary>
	/// Inside the band, the effect is replayed through a coroutine; outside it, the effect is
	/// hidden. The activeInHierarchy check matters because Unity will not start a coroutine on an
	/// inactive GameObject.
	/// </summary>
	public void Reflesh()
	{
		if(_effectObject != null)
		{
			if(transform.position.y < _pointX1 && transform.position.y > _pointX2)
			{
				if(gameObject.activeInHierarchy)
				{
					StartCoroutine(PlayEffect());
				}
			}
			else
			{
				_effectObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Turning the effect off before on restarts it even when it was already showing. It is hidden
	/// again after one second of scaled time.
	/// </summary>
	private IEnumerator PlayEffect()
	{
		_effectObject.SetActive(false);
		_effectObject.SetActive(true);    
		yield return new WaitForSeconds(1);
		_effectObject.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// Hides any effect left on when the row is re-enabled; the null check covers OnEnable running
	/// before InitView has set the field.
	/// </summary>
	void OnEnable()
	{
		if(_effectObject != null)
		{
			_effectObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the property from the last SetData, or null before the first call.
	/// </summary>
	public StoreItemProperty GetData()
	{
		return _property;
	}

	/// <summary>
	/// dragPanel is used only when the head is first created, so later calls with another panel do
	/// not rebind it.
	/// </summary>
	public void SetData(StoreItemProperty property, UIDragPanelOptimise dragPanel)
	{
        _showEffect = false;
		if (_nameLabel == null)
			InitView();

		_property = property;

	    // The count label and suit icon start hidden on every call, and only the branches below
	    // turn them back on.
	    CountLabel.gameObject.SetActive(false);

        int itemCount = _property.ItemCount;
        if(itemHeadComponent == null)
        {
        	GameObject itemHeadObj = UICommonItemHeadComponent.CreateItemGameObject(
            HeadContainer.transform);
            itemHeadComponent = itemHeadObj.transform.GetComponent<UICommonItemHeadComponent>();
			itemHeadObj.SetActive(true);
			itemHeadObj.transform.localScale = Vector3.one;
			itemHeadObj.transform.localPosition = Vector3.zero;

			// The drag content component is added only when missing and points at the given drag
			// panel.
			if(!itemHeadObj.GetComponent<UIDragPanelOptimiseContent>())
			{
                UIDragPanelOptimiseContent panelScript = 
                itemHeadObj.AddComponent<UIDragPanelOptimiseContent>();
                panelScript.uiDragPanelOptimise = dragPanel;
			}
        }
        itemHeadComponent.SetEnableTips (true);
        itemHeadComponent.SetData((GameItemType)_property.ItemType, (int)_property.ItemID,
            true, -1, itemCount);
        // Only the equipment and equipment-fragment branches show the suit icon again.
        IconSprite.gameObject.SetActive(false);

        //设置名字
        if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            // The name is wrapped in NGUI colour markup, with the colour taken from ColorStruct
            // for the rank converted by ConvertRankToColorRank.
            EquipStruct equipData = ViSealedDB<EquipStruct>.Data(_property.ItemID);
            _nameLabel.text = string.Format("[{0}]{1}[-]",
                ViSealedDB<ColorStruct>.Data(
                    UICommonItemHeadComponent.ConvertRankToColorRank(equipData.EquipRankValue)).ColorFormatStr,
                    equipData.Name);

            //装备
            int index = 0;
            // Finds the position of the equipment's suit ID in DefinitionTypeEquipSuit. With list
            // {5, 9, 12} and suit 9, the index is 1 and the sprite becomes DefinitionType_1_0. An
            // ID not in the list keeps index 0.
            for (int i = 0; i < ConstValue.DefinitionTypeEquipSuit.Value.Count; i++)
            {
                if (ConstValue.DefinitionTypeEquipSuit.Value[i] == equipData.EquipSuitID)
                {
                    index = i;
                    break;
                }
            }
            IconSprite.spriteName = string.Format("DefinitionType_{0}_{1}", index, 0);
            IconSprite.gameObject.SetActive(true);
        }
        else if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            MentalBookStruct mentalData = ViSealedDB<MentalBookStruct>.Data(_property.ItemID);
            _nameLabel.text = string.Format("[{0}]{1}[-]",
                ViSealedDB<ColorStruct>.Data(
                    UICommonItemHeadComponent.ConvertRankToColorRank(mentalData.MentalRankValue)).ColorFormatStr,
                    mentalData.Name);
        }
        else if (_property.ItemType == (int)GameItemType.GAME_ITEM_TYPE_HERO)
        {
            // Heroes take their colour from the rank that ServantShowRank derives from the star
            // value.
            HeroStruct heroData = ViSealedDB<HeroStruct>.Data(_property.ItemID);
            ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(
                AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(heroData.StarValue)));
            _nameLabel.text = string.Format("[{0}]{1}[-]",
                colorStruct.ColorFormatStr,
                heroData.Name);
        }
        else
        {
            ItemStruct itemData = ViSealedDB<ItemStruct>.Data(_property.ItemID);
            _nameLabel.text = string.Format("[{0}]{1}[-]",
                ViSealedDB<ColorStruct>.Data(
                    UICommonItemHeadComponent.ConvertRankToColorRank(itemData.m_ItemRank)).ColorFormatStr,
                    itemData.Name);

            if (itemData.m_ItemRank >= 7)
            {
                _showEffect = true;
            }                      

            // Equipment fragments, hero souls and magic souls all show a have/need count in the
            // count label. m_ComposeID names what the fragment builds.
            if (itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeEquip ||                             //装备还是将魂
                itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeHeroSoul ||                          //装备还是将魂
                itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeMagicSoul)                             //神器魂
            {
                if (itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeEquip)
                {
                    // Have is the count of this fragment item itself; need is the first compose
                    // requirement of the target equipment.
                    EquipStruct equipData = ViSealedDB<EquipStruct>.Data(itemData.m_ComposeID);
                    int HaveItemCountForEquip = LocalPlayerControler.Instance.GetItemCount((uint)itemData.ID,
                    GameItemType.GAME_ITEM_TYPE_ITEM);
                    int NeedItemCountForEquip = equipData.ComposeNeedList[0].NeedCount;

                    CountLabel.text
                        = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                        HaveItemCountForEquip,
                                        NeedItemCountForEquip);
                    //装备
                    int index = 0;
                    for (int i = 0; i < ConstValue.DefinitionTypeEquipSuit.Value.Count; i++)
                    {
                        if (ConstValue.DefinitionTypeEquipSuit.Value[i] == equipData.EquipSuitID)
                        {
                            index = i;
                            break;
                        }
                    }
                    IconSprite.spriteName = string.Format("DefinitionType_{0}_{1}", index, 0);
                    IconSprite.gameObject.SetActive(true);

                }
                else if (itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeHeroSoul)
                {
                    // Have counts the hero's chip item. For a hero not yet owned the need is taken
                    // for star 0; for an owned hero it is taken for its current star.
                    HeroStruct heroData = ViSealedDB<HeroStruct>.Data(itemData.m_ComposeID);
                    int HaveItemCountForServant = LocalPlayerControler.Instance.GetItemCount((uint)heroData.ChipID.Value,
                        GameItemType.GAME_ITEM_TYPE_ITEM);
                    ReceiveDataServantInPlayerProperty servant =
                        LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroData.ID);
                    if (servant == null)
                    {
                        CountLabel.text
                            = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                            HaveItemCountForServant,
                                            AllWndInstance.Instance.UIServantWndInstance.
                                            GetServantNeedChipCount(heroData.ID, 0));

                    }
                    else
                    {
                        int NeedItemCountForServant = AllWndInstance.Instance.UIServantWndInstance.
                            GetServantNeedChipCount(
                            heroData.ID,
                            servant.HeroStar.Value);

                        // A need of 0 switches to text 1583, which is formatted with the have
                        // count only.
                        if (NeedItemCountForServant == 0)
                        {
                            CountLabel.text
                            = string.Format(ViSealedDB<UITextStruct>.Data(1583).Name,
                                            HaveItemCountForServant);
                        }
                        else
                        {
                            CountLabel.text
                            = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                            HaveItemCountForServant,
                                            AllWndInstance.Instance.UIServantWndInstance.
                                            GetServantNeedChipCount(heroData.ID,
                                            servant.HeroStar.Value));
                        }
                    }

                }
                else if (itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeMagicSoul)
                {
                    // The same m_ComposeID keys both MagicStruct and HeroStruct. Have counts the
                    // first item in the magic's compose list.
                    MagicStruct magicData = ViSealedDB<MagicStruct>.Data(itemData.m_ComposeID);
                    HeroStruct HeroData = ViSealedDB<HeroStruct>.Data(itemData.m_ComposeID);
                    ReceiveDataServantInPlayerProperty servant =
                        LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(HeroData.ID);
                    int HaveItemCountForMagic = LocalPlayerControler.Instance.GetItemCount(
                        (uint)magicData.ComposeNeedList[0].ItemID,
                        GameItemType.GAME_ITEM_TYPE_ITEM);
                    if (servant == null)
                    {
                        int NeedItemCountForMagic = magicData.ComposeNeedList[0].NeedCount;
                        CountLabel.text
                        = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                        HaveItemCountForMagic,
                                        NeedItemCountForMagic);
                    }
                    else
                    {
                        // Once the magic has a star, the requirement comes from MagicStarStruct
                        // keyed as composeId * 1000 + star; e.g. compose ID 203 at star 2 reads
                        // entry 203002 and its first upgrade node. Star 0 or no owner falls back
                        // to the compose requirement.
                        if (servant.MagicProperty.MagicStar > 0)
                        {
                            MagicStarStruct magicStarData = ViSealedDB<MagicStarStruct>.Data(
                                itemData.m_ComposeID * 1000 +
                                servant.MagicProperty.MagicStar);

                            int NeedItemCountForMagic = magicStarData.UpgradeNeedNodeList[0].ItemCount;

                            CountLabel.text
                                = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                                HaveItemCountForMagic,
                                                NeedItemCountForMagic);
                        }
                        else
                        {
                            int NeedItemCountForMagic = magicData.ComposeNeedList[0].NeedCount;
                            CountLabel.text
                                = string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
                                                HaveItemCountForMagic,
                                                NeedItemCountForMagic);
                        }
                    }
                }

                // Shown for all three fragment kinds, after whichever text was set.
                CountLabel.gameObject.SetActive(true);

            }
            else if (itemData.m_ItemType.Value == (int)ItemDefineType.GameItemTypeCommonSoul)      //通用将魂
			{
				// Only the first three servants of ServantListSortByFight are examined (indices 0
				// to 2).
				List<ServantInPlayerProperty> serList = AllWndInstance.Instance.UIServantWndInstance.ServantListSortByFight();

				for(int i=0; i<serList.Count; i++)
				{
					if(i > 2)
						break;
					
					ServantInPlayerProperty servantData = serList[i];
					// Rank data is keyed as TemplateID * 1000 + HeroRank; e.g. template 15 at rank
					// 4 reads 15004.
					GameUnitRankStruct gameUnitRankData = ViSealedDB<GameUnitRankStruct>.Data(
						servantData.TemplateID*1000u + servantData.HeroRank);
					for(int j=0; j<gameUnitRankData.RankNeedNodeList.Length; j++)
					{
						GameUnitRankStruct.RankNeedNode needNode = gameUnitRankData.RankNeedNodeList[j];
						// A need node for this goods item with a positive count sets the label
						// only when the player holds fewer than needed; e.g. holding 6 of 10
						// formats 6 and 10 into text 1582 and shows the head's rank tip. The break
						// leaves only the node loop, so a later servant among the three can
						// overwrite the text.
						if(needNode.ItemCount>0 && needNode.ItemID.Value==_property.ItemID)
						{
							int HaveItemCountForServant = LocalPlayerControler.Instance.GetItemCount(
								(uint)needNode.ItemID.Value,
								GameItemType.GAME_ITEM_TYPE_ITEM);
							if(HaveItemCountForServant < needNode.ItemCount)
							{
								CountLabel.text
									= string.Format(ViSealedDB<UITextStruct>.Data(1582).Name,
										HaveItemCountForServant,
										needNode.ItemCount);
                                CountLabel.gameObject.SetActive(true);
                                itemHeadComponent.ShowRankItemTip();
								break;
							}
						}
					}
				}
            }
		}

        //计算宽度
        if (IconSprite.gameObject.activeInHierarchy)
            _nameLabel.transform.localPosition = new Vector3(IconSprite.transform.localPosition.x + 32,
                _nameLabel.transform.localPosition.y, _nameLabel.transform.localPosition.z);
        else
            _nameLabel.transform.localPosition = new Vector3(IconSprite.transform.localPosition.x,
                _nameLabel.transform.localPosition.y, _nameLabel.transform.localPosition.z);
        // The name sits 32 units right of the suit icon when the icon shows, otherwise at the
        // icon's x. The count label then goes 10 units past the name's right edge; e.g. a name at
        // x 40 with width 120 puts it at 170.
        if (CountLabel.gameObject.activeInHierarchy)
			CountLabel.transform.localPosition = new Vector3(_nameLabel.transform.localPosition.x + _nameLabel.width + 10f,
				CountLabel.transform.localPosition.y, CountLabel.transform.localPosition.z);

        //描述
        AllWndInstance.Instance.ArenaStoreWndInstance.SetDesc(_property, LabDesc);

        // One price cell per cost node; setting MaxCount sizes the container so controlList holds
        // that many entries.
        GcPrize.MaxCount = property.CostNeedNodeList.Count;
		for (int i = 0; i < GcPrize.MaxCount; i++)
		{
			Transform t = GcPrize.controlList[i].transform;
            UILabel Price = t.Find("Price").GetComponent<UILabel>();
            UISprite CoinBg = t.Find("CoinBg").GetComponent<UISprite>();
            GameObject itemParent = t.Find("ItemParent").gameObject;
			SetPrize(property.CostNeedNodeList[i], Price, CoinBg, itemParent);
		}

        // SetPrize has already chosen the buttons. Each of the three condition types below
        // replaces that choice, and any other type keeps it. A bought item hides both buttons in
        // every case.
        ShopConditionType shopType = (ShopConditionType)_property.MarketShopData.ConditionType.Value;   //商品类型

        if (shopType == ShopConditionType.SHOP_CONDITION_ROUND_GROUP)                     //竞技场商店
        {
            // Buy is enabled when RoundFightRank is numerically at least the condition value; e.g.
            // 120 against 100 passes, while 80 fails and gets the grey button.
            int playerRoundFightRank = Player.LocalPlayer.Property.RoundFightRank.Value;   //玩家的竞技场排名
            int conditionValue = _property.MarketShopData.ConditionValue;           //商品需要排名
            bool compareResult = (playerRoundFightRank >= conditionValue) ? true : false;

            if (_property.BuyState == 0)                                                    //未购买
            {
                BtnBuy.SetActive(compareResult);
                BtnGreyBuy.SetActive(!compareResult);
            }
            else
            {
                BtnBuy.SetActive(false);
                BtnGreyBuy.SetActive(false);
            }
        }

        if (shopType == ShopConditionType.SHOP_CONDITION_WORLD_BOSS)                     //世界BOSS商店
        {
            // Buy is enabled only when the exploit is nonzero and no greater than the condition;
            // e.g. 30 against 50 passes, while 0 or 60 fails.
            int playerMExploit = (int)AllWndInstance.Instance.WorldBossWnd.GetMExploit;
            int conditionValue = _property.MarketShopData.ConditionValue;           //商品需要排名
            bool compareResult = (playerMExploit == 0 || playerMExploit > conditionValue) ? false : true;

            if (_property.BuyState == 0)                                                    //未购买
            {
                BtnBuy.SetActive(compareResult);
                BtnGreyBuy.SetActive(!compareResult);
            }
            else
            {
                BtnBuy.SetActive(false);
                BtnGreyBuy.SetActive(false);
            }
        }

        if (shopType == ShopConditionType.SHOP_CONDITION_PLAYER_LEVEL)                       //玩家等级商店
        {
            // Buy is enabled when the player's level has reached the condition value.
            ViReceiveDataInt16 playerLevel = Player.LocalPlayer.Property.Level;                         //玩家等级
            bool compareResult = playerLevel >= _property.MarketShopData.ConditionValue ? true : false;
            if (_property.BuyState == 0)                                                    //未购买
            {
                BtnBuy.SetActive(compareResult);
                BtnGreyBuy.SetActive(!compareResult);
            }
            else
            {
                BtnBuy.SetActive(false);
                BtnGreyBuy.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets the amount and recolours every price cell. The cost is shown either as a gold sprite
    /// with a tooltip or as an award icon under ItemParent at 0.35 scale. Both buttons are then
    /// hidden and one is chosen: a bought item shows the State marker and clears the description;
    /// otherwise buy appears when the store window reports no notice and enough material, and grey
    /// buy appears if not.
    /// </summary>
    private void SetPrize(MarketShopStruct.CostNeedNode costNode, UILabel prizeLable,UISprite coinBg ,GameObject ItemParent)
	{
        prizeLable.text = costNode.ItemCount.ToString();
        _SetPriceColor();

        ItemStruct Item = ViSealedDB<ItemStruct>.GetData(costNode.ItemID);
        if((ItemDefineType)Item.m_ItemType.Value == ItemDefineType.GameItemTypeGold)
        {
            coinBg.gameObject.SetActive(true);
            ItemParent.SetActive(false);
            coinBg.spriteName = Item.m_ItemIcon;
            UIItemTipPanelComponent tip = coinBg.GetComponent<UIItemTipPanelComponent>();
            if(tip == null)
            {
                // The tooltip component is added and initialised once per coin sprite; later calls
                // only update its data.
                tip = coinBg.gameObject.AddComponent<UIItemTipPanelComponent>();
                tip.init();
            }
            tip.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costNode.ItemID, costNode.ItemCount);
        }
        else
        {
            coinBg.gameObject.SetActive(false);
            ItemParent.SetActive(true);
            UIJudianMainWnd.CreateAwardItem(ItemParent, (uint)costNode.ItemID, 1, 0.35f,0.35f,0.35f);
        }

        BtnBuy.SetActive(false);
        BtnGreyBuy.SetActive(false);

        if (_property.BuyState != 0)
        {
            _state.SetActive(true);
            BtnBuy.SetActive(false);
            LabDesc.text = string.Empty;
        }
        else
        {
            _state.SetActive(false);

            if (AllWndInstance.Instance.ArenaStoreWndInstance.IsNotice(_property, false) == false &&
                AllWndInstance.Instance.ArenaStoreWndInstance.IsMaterialEnough(_property, false) == true)
            {
                BtnBuy.SetActive(true);
            }
            else
            {
                BtnGreyBuy.SetActive(true);
            }
        }
	}

    /// <summary>
    /// Recolours every price cell against the player's current holdings. It reads _property, so it
    /// needs a prior SetData.
    /// </summary>
    public void _SetPriceColor()
    {
        GcPrize.MaxCount = _property.CostNeedNodeList.Count;
        for (int i = 0; i < GcPrize.MaxCount; i++)
        {
            Transform t = GcPrize.controlList[i].transform;
            UILabel Price = t.Find("Price").GetComponent<UILabel>();
            UISprite CoinBg = t.Find("CoinBg").GetComponent<UISprite>();

            _SetPriceColor(_property.CostNeedNodeList[i],Price);
        }
    }

    private void _SetPriceColor(MarketShopStruct.CostNeedNode costNode, UILabel Price)
    {
        int itemCountFromPlayer = LocalPlayerControler.Instance.GetItemCount((uint)costNode.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);        //玩家身上的相应的钱
        ItemStruct itemData = ViSealedDB<ItemStruct>.GetData(costNode.ItemID);
        // Near-white when the player holds at least the cost, red otherwise; e.g. 450 held against
        // a cost of 500 turns red.
        if (itemCountFromPlayer >= costNode.ItemCount)
            Price.color = new Color(0xF7 / (float)0xFF,
                0xF4 / (float)0xFF, 0xF0 / (float)0xFF);
        else
            Price.color = new Color(0xFF / (float)0xFF,
                0 / (float)0xFF, 0 / (float)0xFF);
    }

    /// <summary>
    /// Clicks on the grey button arrive here and have no effect.
    /// </summary>
    void _OnClickForGray(GameObject go)
    {
    }

    /// <summary>
    /// The store window's notice check runs first, then the material check, both with true as the
    /// second argument, and failing either ends the click. An unbought item plays UI sound 3, opens
    /// the buy child window with this property and raises OnSelected. A bought item shows text 1369
    /// in the touch notice instead.
    /// </summary>
    void _OnClick(GameObject go)
    {
        if (AllWndInstance.Instance.ArenaStoreWndInstance.IsNotice(_property, true))
            return;
        
        if (AllWndInstance.Instance.ArenaStoreWndInstance.IsMaterialEnough(_property, true) == false)
            return;

        if (_property.BuyState == 0)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[3]);
            AllWndInstance.Instance.ArenaStoreWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_BUYSTOREITEM);
            AllWndInstance.Instance.StoreItemInfoWndInstance.SetData(_property);
            if (OnSelected != null)
            {
                OnSelected.Invoke(_property);
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.
                ShowMessage(string.Empty, ActivityHelper.GetStrFromUITextStruct(1369));
        }
    }
}
