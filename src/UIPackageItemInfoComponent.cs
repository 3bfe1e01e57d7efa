/*
 * Fills the right half of the package item info panel for one of three data kinds, ItemProperty,
 * EquipProperty or MentalBookProperty, and rebuilds its icon, coloured name, sale price, attribute
 * rows, count text and action buttons. init must run first to cache the child widgets by path.
 * SetData stores the data, shows the panel and calls initView, which does all the rendering.
 * UpdateData and OnItemCountUpdateCallBack rerun initView only for the object already shown, or
 * hide the panel on delete. The ItemStruct, EquipStruct and MentalBookStruct cached by the last
 * render are what several button handlers read when clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using static WndModuleDefine;

/// <summary>
/// 以下是通用道具信息面板的右半边,方便制作道具动画.
/// </summary>
public class UIPackageItemInfoComponent : MonoBehaviour
{
	/// <summary>
	/// The shown property object. It is typed as object because it can be any of the three
	/// supported kinds, and UpdateData compares it by reference.
	/// </summary>
	public object data;
	private GameObject SalePriceContainer;
	private UILabel SalePriceLabel;
	private UILabel DescLabel;
	private UILabel NameLabel;
	private GameObject ItemContainer;
	private UILabel CountLabel;
	private UIGrid BtnsGrid;
	private GameObject ButtonPrefab;
	private GameObject ButtonGrayPrefab;
	private GameObject AttItemPrefab;
	private UIGrid AttrItemGrid;

	/// <summary>
	/// Head icon created under ItemContainer. It is destroyed at the start of every initView and
	/// recreated by the branch for the data kind.
	/// </summary>
	GameObject itemObj = null;
	/// <summary>
	/// Count that is shown and used by the compose and use-all logic. It is reset to 1 on every
	/// render, so equips and mental books always count as one.
	/// </summary>
	int itemCount;

	/// <summary>
	/// initView clears all three, then the matching branch fills one. The button logic therefore
	/// treats itemStruct != null as meaning the data is a plain item.
	/// </summary>
	ItemStruct itemStruct = null;
	EquipStruct equipStruct = null;
	MentalBookStruct mentalBookStruct = null;
	private UILabel TipLabel;


	/// <summary>
	/// Must run before SetData. Each widget is found by child name, and a renamed or missing child
	/// makes this method throw here, because Find returns null and the next member access fails.
	/// </summary>
	public virtual void init()
	{		
		SalePriceContainer = transform.Find("SalePriceContainer").gameObject;
		SalePriceLabel = SalePriceContainer.transform.Find("SalePriceLabel").GetComponent<UILabel>();

		DescLabel = transform.Find("DescLabel").GetComponent<UILabel>();

		NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
		ItemContainer = transform.Find("ItemContainer").gameObject;
		CountLabel = transform.Find("CountLabel").GetComponent<UILabel>();


		BtnsGrid = transform.Find("BtnContainer").GetComponent<UIGrid>();
		ButtonPrefab = transform.Find("ButtonPrefab").gameObject;
		ButtonGrayPrefab = transform.Find("ButtonGrayPrefab").gameObject;

		AttrItemGrid = transform.Find("AttrItemGrid").GetComponent<UIGrid>();
		AttItemPrefab = transform.Find("AttItemPrefab").gameObject;
		TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
	}
	/// <summary>
	/// 点击打开信息面板.
	/// </summary>
	/// <param name="value">
	/// Value.
	/// </param>
	public void SetData(object value)
	{
		// data must be stored before initView runs, because initView reads only the field.
		data = value;
		addPropertyListener();
		SetShow(true);
		initView();
	}
	private void addPropertyListener()
	{
		removePropertyListener();		
	}
	public void removePropertyListener()
	{

	}
	public void OnItemCountUpdateCallBack(ItemProperty value)
	{
		// Assigning data first means the reference check in UpdateData always passes on this path,
		// so the panel always rerenders.
		data = value;
		UpdateData(data);
	}
	public void UpdateData(object value,bool del=false)
	{
		// Updates for any object other than the one shown are ignored, compared by reference. With
		// del set, the panel hides instead of rerendering.
		if(value != this.data)
		{
			return;
		}
		if(del)
		{
			SetShow(false);
			return;
		}
		this.initView();
	}

	/// <summary>
	/// Renders everything from data in a fixed order: icon and name by kind, sale price, attribute
	/// rows, description, generic count, buttons, and finally a kind-specific count text that
	/// overwrites the generic one.
	/// </summary>
	void initView()
	{
		itemStruct = null;
		equipStruct = null;
		mentalBookStruct = null;

		itemCount = 1;

		int itemTempID = 0;		
		int price = 0;
		string name = string.Empty;
		string desc = string.Empty;

		if (itemObj != null)
		{
			NGUITools.Destroy(itemObj);
		}

		// Only this branch sets price, so the price block and the sale button can appear only for
		// plain items with a positive sold price.
		if (data is ItemProperty)
		{
			itemTempID = (int)((ItemProperty)data).TemplateID;
			itemCount = ((ItemProperty)data).StackCount;
			itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform);
			UICommonItemHeadComponent itemHeadCompnet = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
			itemHeadCompnet.SetData(GameItemType.GAME_ITEM_TYPE_ITEM,itemTempID,true);

			itemStruct = ViSealedDB<ItemStruct>.Data(itemTempID);
			price = itemStruct.m_SoldPrice;
			name = itemStruct.Name;
			desc = itemStruct.m_Describe;
			// The name is wrapped in an NGUI colour tag, [code]name[-]. The code is the
			// ColorFormatStr of the ColorStruct row picked by ConvertRankToColorRank for the
			// item's rank.
			NameLabel.text = string.Format("[{0}]{1}[-]",ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr,name);
		}
		else if (data is EquipProperty)
		{
			itemTempID = (int)((EquipProperty)data).TemplateID;
			equipStruct = ViSealedDB<EquipStruct>.Data(itemTempID);
			int starLevel = 0;
			bool enableTip = true;
			{
				itemCount = 1;
				starLevel = ((EquipProperty)data).StarLevel;
			}
			itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform);
			UICommonItemHeadComponent itemHeadCompnet = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
			itemHeadCompnet.SetEnableTips(enableTip);
			// Passes the stack count, star, strength and upgrade levels so the head icon can draw
			// them itself.
			itemHeadCompnet.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, itemTempID,true,-1,itemCount,starLevel,((EquipProperty)data).StrengthLevel,false,false,((EquipProperty)data).UpgradeLevel);

			name = equipStruct.Name;
			desc = equipStruct.Note;
			int upgradeLevel = ((EquipProperty)data).UpgradeLevel;
			// A positive upgrade level is appended to the name; for example, level 3 gives "Name
			// +3". Zero or below shows the plain name.
			if(upgradeLevel>0)
			{
				NameLabel.text = string.Format("[{0}]{1} +{2}[-]",ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr,equipStruct.Name,upgradeLevel);
			}
			else
			{
				NameLabel.text = string.Format("[{0}]{1}[-]",ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr,equipStruct.Name);
			}
		}
		else if (data is MentalBookProperty)
		{
			itemTempID = (int)((MentalBookProperty)data).TemplateID;
			itemCount = 1;
			itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform);
			UICommonItemHeadComponent itemHeadCompnet = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
			// Mental books pass star level 0 and their strength level to the head icon.
			itemHeadCompnet.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, itemTempID, true, -1, itemCount, 0, ((MentalBookProperty)data).StrengthLevel);			
			mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(itemTempID);

			name = mentalBookStruct.Name;
			desc = mentalBookStruct.Note;

			NameLabel.text = string.Format("[{0}]{1}[-]",ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(mentalBookStruct.MentalRankValue)).ColorFormatStr,name);
		}
		else
		{
			// An unknown kind logs and returns after the old icon has been destroyed, leaving
			// every label as the previous render set it.
			HayDebug.LogError ("非法道具:::::" + data);
			return;
		}

		itemObj.SetActive(true);
		// Resets the scale and position so the new icon sits centred in ItemContainer at its
		// natural size.
		itemObj.transform.localScale = new Vector3(1f, 1f, 1f);
		itemObj.transform.localPosition = Vector3.zero;



		if(price>0)
		{
			SalePriceContainer.SetActive(true);
			SalePriceLabel.text = price.ToString();
		}
		else
		{
			// A price of zero or less hides the whole price block.
			SalePriceContainer.SetActive(false);
		}

		int grid_item_count = AttrItemGrid.transform.childCount;
		// Destroys the previous attribute rows from last to first, so index-based removal stays
		// valid however removal affects the child list.
		for (int i = AttrItemGrid.transform.childCount - 1; i > -1; --i)
		{
			GameObject dataGo = AttrItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(dataGo);
		}

		if(data is EquipProperty)
		{
			// Attribute values come from the servant equip window's EquipAttrDic. Only positive
			// values get a row, so an equip whose values are all zero gets none and shows its
			// description instead.
			Dictionary<int,float> equipAttrDic = AllWndInstance.Instance.UIServantEquipMainInstance.EquipAttrDic((EquipProperty)data);

			foreach (KeyValuePair<int ,float> item in equipAttrDic)
			{
				if(item.Value>0)
				{
					GameObject equipAttrListItem = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
					equipAttrListItem.SetActive(true);
					UILabel AddAttr_Num_Label = equipAttrListItem.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
					// The row text is UIText 1204 formatted with the attribute name and the value
					// cast to int. For example, 12.7 becomes 12 before FormatAttrValueString sees
					// it.
					AddAttr_Num_Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(item.Key),
						AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(item.Key,(int)item.Value));
				}			
			}
			AttrItemGrid.repositionNow = true;
			AttrItemGrid.Reposition();
		}
		else if(data is MentalBookProperty)
		{
			var strengctn = ((MentalBookProperty)data).StrengthLevel;
			// A mental book gets at most one row, and only when PropertyID is positive. Its value
			// comes from GetMentalAttrValue for the book's current strength level.
			if((int)mentalBookStruct.PropertyID>0)
			{
				EquipStruct.BasicAttribute attrData = new EquipStruct.BasicAttribute();
				attrData.PropertyID = (int)mentalBookStruct.PropertyID;
				attrData.GrowthValue = mentalBookStruct.PropertyGrowthValue;
				attrData.PropertyValue = mentalBookStruct.PropertyBaseValue;

				GameObject equipAttrListItem = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
				equipAttrListItem.SetActive(true);
				UILabel AddAttr_Num_Label = equipAttrListItem.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
				AddAttr_Num_Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrData.PropertyID),
					AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrData.PropertyID, (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalBookStruct, strengctn)));
			}
			AttrItemGrid.repositionNow = true;
			AttrItemGrid.Reposition();
		}

		// Attribute rows and the description are exclusive: any child in the grid hides the
		// description.
		if(AttrItemGrid.transform.childCount>0)
		{
			DescLabel.gameObject.SetActive(false);
		}
		else
		{
			DescLabel.gameObject.SetActive(true);
			DescLabel.text = desc;
		}

		// Generic "count" text from UIText 623. For non-book equips and equip fragments it is
		// overwritten at the end of this method.
		UpdateCountLabel(itemCount);

		int count = BtnsGrid.transform.childCount;
		// Buttons are rebuilt from scratch on every render, so old buttons and their click
		// handlers never carry over.
		for (int i = count - 1; i > -1; --i)
		{
			GameObject dataGo = BtnsGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(dataGo);
		}

		// price > 0 is only ever true for ItemProperty, so itemStruct is non-null whenever the
		// type checks run. Gift packs are opened rather than sold.
		if(price>0
		   &&(itemStruct.m_ItemType.Value!=(int)ItemType.ITEM_TYPE_FIXED_GIFT)
		   &&(itemStruct.m_ItemType.Value!=(int)ItemType.ITEM_TYPE_SELECT_GIFT)
		   &&(itemStruct.m_ItemType.Value!=(int)ItemType.ITEM_TYPE_RANDOM_GIFT))
		{
			GameObject saleBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
			saleBtn.SetActive(true);
			saleBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(15).Name.ToString();
			UIEventListener.Get(saleBtn).onClick = _SaleBtnOnClick;
		}		
		// A fragment gets one compose button whose label depends on the first ComposeNeedList
		// entry. For example, with need 10 and 6 owned it shows text 625; with 10 or more owned it
		// shows text 621. Both labels share _ComposeBtnOnClick.
		if(itemStruct!=null&&itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_EQUIP_CHIP)
		{				
			// This local hides the field only inside this block. The check further down still
			// reads the field set by the equip branch.
			EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
			int needCount = equipStruct.ComposeNeedList[0].NeedCount;
			GameObject takeOffBtn = null;

			if(needCount>itemCount)
			{
				takeOffBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
				takeOffBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(625).Name.ToString();
			}
			else
			{
				takeOffBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
				takeOffBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(621).Name.ToString();

			}

			UIEventListener.Get(takeOffBtn).onClick = _ComposeBtnOnClick;
			takeOffBtn.SetActive(true);
		}
		if(equipStruct!=null)
		{
			if(equipStruct.EquipSuitID>0)
			{
				EquipProperty equipData = (EquipProperty)data;
				// Decompose is offered only for suit equips that have already been invested in:
				// upgrade exp above 0, star level above 1 or strength level above 1.
				if(equipData.UpgradeExp>0||equipData.StarLevel>1||equipData.StrengthLevel>1)
				{
					GameObject fenJieBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
					fenJieBtn.SetActive(true);
					fenJieBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1524).Name;
					UIEventListener.Get(fenJieBtn).onClick = _DecomposeBtnOnClick;
				}				
			}
		}
		if(itemStruct!=null)
		{			
			// Fixed, select, random and hero gifts get a use button labelled with UIText 1515.
			if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_FIXED_GIFT
			   ||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_SELECT_GIFT
			   ||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_RANDOM_GIFT
			   ||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_HERO_GIFT)
			{
				GameObject fenJieBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
				fenJieBtn.SetActive(true);
				fenJieBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(1515).Name;
				UIEventListener.Get(fenJieBtn).onClick = _UseBtnOnClick;
			}
		}
		// Use-all appears only for stackable fixed and random gifts; select gifts always go through
		// the selection window.
		if(itemStruct!=null&&itemStruct.m_ItemStack>0)
		{
			if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_FIXED_GIFT||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_RANDOM_GIFT)
			{
				GameObject fenJieBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
				fenJieBtn.SetActive(true);
				fenJieBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(107310).Name.ToString();
				UIEventListener.Get(fenJieBtn).onClick = _UseAllBtnOnClick;
			}
		}
		// The grid is repositioned after every button has been added, so it lays out the final
		// set.
		BtnsGrid.repositionNow = true;
		BtnsGrid.Reposition();

		// Non-book equips show their strength level through UIText 1439 instead of the stack
		// count. Here equipStruct is the field set by the equip branch.
		if (data is EquipProperty && equipStruct.EquipPositionType.Value != (int)ItemSonType.Equip_Book)
		{
			CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1439).Name, ((EquipProperty)data).StrengthLevel);
		}
		else if (data is ItemProperty && itemStruct.m_ItemType.Value == (int)ItemType.ITEM_TYPE_EQUIP_CHIP)
		{
			EquipStruct equipStruct2 = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
			int needCount = equipStruct2.ComposeNeedList[0].NeedCount;
			// The fragment count uses UIText 1396 once the stack covers the need and 1395
			// otherwise. For example, 6 owned with 10 needed uses 1395 formatted as 6 and 10.
			if (itemCount >= needCount)
			{
				CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1396).Name, itemCount, needCount);
			}
			else
			{
				CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1395).Name, itemCount, needCount);
			}
		}
	}

	private void UpdateCountLabel(int count)
	{
		CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(623).Name.ToString(), count);
	}

	private void _SaleBtnOnClick(GameObject go)
	{
		// The current data is handed to the package component, which opens the separate sale
		// dialog.
		AllWndInstance.Instance.PackageInstance.Comp.ShowSalePanel(data);

	}

	private void _ComposeBtnOnClick(GameObject go)
	{
		// The need count is recomputed at click time from the cached itemStruct. Too few fragments
		// opens the item track window for this item with ItemType 1. Otherwise the compose request
		// is sent and COMPOSE is recorded as the package's pending operation.
		if(itemStruct!=null&&itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_EQUIP_CHIP)
		{				
			EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
			int needCount = equipStruct.ComposeNeedList[0].NeedCount;
			if(needCount>itemCount)
			{
				AllWndInstance.Instance.PackageInstance.PopChild(WNDMODULE.WND_ITEM_TRACK_WND);
				RewardItems reward = new RewardItems ();
				reward.ItemID = (uint)itemStruct.ID;
				reward.ItemType = 1;
				AllWndInstance.Instance.UIItemTrackWndInstance.SetData(reward);
			}
			else
			{
				PlayerCellInvoker.PlayerRequestComposeEquip(Player.LocalPlayer, (uint)itemStruct.m_ComposeID);
				AllWndInstance.Instance.PackageInstance.Comp.OpTypeEnum = UIPackageComponent.PackageItemOpEnum.COMPOSE;
			}
		}
	}

	private void _DecomposeBtnOnClick(GameObject go)
	{
		// Gated by the equip function-level check. An equip with a positive EquipHero shows notice
		// 1525 and stops.
		if(AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true))
		{
			EquipProperty data = (EquipProperty)this.data;
			if (data.EquipHero > 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1525).Name);
				return;
			}
			// Steps back from the package view, switches the parent to WND_TIE_JIANG_PU and opens
			// its TIJIANGPU_FENJIE tab with this equip, looked up by EquipID.
			ViewController viewController = AllWndInstance.Instance.PackageInstance.GetParent();
			viewController.Back();
			viewController.SwitchToChild(WNDMODULE.WND_TIE_JIANG_PU);
			ReceiveDataEquipProperty equipReciveData = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)data.EquipID);
			AllWndInstance.Instance.UITieJiangPuWndInstance.SwitchToTab(UITieJiangPuWndComponent.TIJIANGPU_SHOW_STATE.TIJIANGPU_FENJIE,equipReciveData);
		}
	}


	private void _UseBtnOnClick(GameObject go)
	{
		// Fixed, random and hero gifts request opening one item. Select gifts open the selection
		// window with the item ID and the full stack count.
		if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_FIXED_GIFT
		   ||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_RANDOM_GIFT)
		{
			PlayerCellInvoker.PlayerRequestOpenGiftItems(Player.LocalPlayer,((ItemProperty)this.data).ID,1,0);
		}
		else if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_SELECT_GIFT)
		{
			AllWndInstance.Instance.PackageInstance.PopChild(WNDMODULE.WND_GIFT_SELECT_WND);
			AllWndInstance.Instance.UIGiftSelectWndInstance.SetData(((ItemProperty)this.data).ID, ((ItemProperty)data).StackCount);
		}else if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_HERO_GIFT)
		{
			PlayerCellInvoker.PlayerRequestOpenGiftItems(Player.LocalPlayer,((ItemProperty)this.data).ID,1,0);
		}
	}

	private void _UseAllBtnOnClick(GameObject go)
	{
		if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_FIXED_GIFT
		   ||itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_RANDOM_GIFT)
		{
			int value = ((ItemProperty)this.data).StackCount;
			// Caps the request at 12 per click; for example, a stack of 30 opens 12. The itemCount
			// field keeps the capped value until the next initView resets it.
			itemCount = itemCount > 12 ? 12 : itemCount;
			PlayerCellInvoker.PlayerRequestOpenGiftItems(Player.LocalPlayer, ((ItemProperty)this.data).ID, itemCount, 0);
		}
		else if(itemStruct.m_ItemType.Value==(int)ItemType.ITEM_TYPE_SELECT_GIFT)
		{
			AllWndInstance.Instance.PackageInstance.PopChild(WNDMODULE.WND_GIFT_SELECT_WND);
			AllWndInstance.Instance.UIGiftSelectWndInstance.SetData(((ItemProperty)this.data).ID, ((ItemProperty)data).StackCount);
		}
	}

	public void SetShow(bool bShow)
	{
		gameObject.SetActive(bShow);
	}
}
