/*
 * Detail panel for one item: icon, attributes, description, owned count and required level, plus
 * one action button whose effect depends on the view type. In ViewToPutOn it equips the item from
 * the bag. If the bag has none, it opens the combine panel when a combine rule exists and the
 * gather-way panel otherwise. Opening either side panel moves the item root to x -140, and closing
 * it moves the root back to x 0; an opened flag drives the button caption. Equipping and closing
 * go through delegates supplied by the owner, and closing falls back to the parent's Back.
 * AddReference must run before AddEventListener, SetItemData and SetViewType, which use the
 * objects it finds.
 */
using UnityEngine;

public class ItemInfoComponent : BaseSubPanelComp
{
	private UILabel _characherCaption;
	private GameObject _changeBtn;
	private GameObject _backBtn;

	private GameObject _baseGroupTitle;
	private GameObject _totalSwardObj;
	/// <summary>
	/// Slot index handed back unchanged to the item-change delegate when equipping.
	/// </summary>
	private int _slot;

	protected UIDelegate.Dele<int> _OnChagneBtnDele;
	protected UIDelegate.Dele<int, ulong> _OnItemChagneBtnDele;
	protected UIDelegate.Dele _OnBackBtnDel;
	protected ItemDataBase _data = new ItemDataBase();
	protected UIItemTempleteWithName _item;
	protected UIItemAttrbuteList _itemAttrList;

	protected viewItemInfoEnum _showType;

	private UILabel _requiredLevelLabel;

	private GameObject _itemGameRoot;
	private GameObject _backObj;

	protected UIItemGatherWayComponent _gatherWayComponent;
	protected UIItemCombineComponent _combineComponent;

	/// <summary>
	/// True while the gather-way or combine panel is open; in the ViewToPutOn case it decides which
	/// caption is used.
	/// </summary>
	private bool _combineCompIsOpened;

	/// <summary>
	/// Servant whose HeroLevel is compared with the item's required level.
	/// </summary>
	private ulong _setrvantId;

	/// <summary>
	/// Linked list of combine entries, filled through the combine panel's add and back callbacks
	/// and replayed into that panel when it opens.
	/// </summary>
	private ItemCombinDataManager _combineDataList = new ItemCombinDataManager();
	private GameObject _effectObj;

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = this._BackBtnOnClick;
		UIEventListener.Get(this._changeBtn).onClick = this._ChangeBtnOnClick;
		// The shade object behind the panel closes it in the same way as the back button.
		UIEventListener.Get(_backObj).onClick =_BackBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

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

		this._itemGameRoot = this.transform.Find("ItemInfo").gameObject;
		this._changeBtn = this.transform.Find("ItemInfo/Buttons/ButtonChange").gameObject;
		this._backBtn = this.transform.Find("ItemInfo/Buttons/ButtonBack").gameObject;
		this._backObj = this.transform.Find("Shader").gameObject;

		this._baseGroupTitle = this.transform.Find("ItemInfo/AnchorCenter/BaseGroupTitle").gameObject;
		this._totalSwardObj = this.transform.Find("ItemInfo/Text").gameObject;

		this._backBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(57);
		this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(216);

		this._requiredLevelLabel = this.transform.Find("ItemInfo/Text/RequiredLevel").GetComponent<UILabel>();

		this._item = this.transform.Find("ItemInfo/Item").GetComponent<UIItemTempleteWithName>();
		this._item.AddReference();
		this._itemAttrList = this.transform.Find("ItemInfo/AnchorCenter").GetComponent<UIItemAttrbuteList>();
		this._itemAttrList.AddReference();

		this._gatherWayComponent = this.transform.Find("GatherInfo").GetComponent<UIItemGatherWayComponent>();
		this._gatherWayComponent.AddReference();
		// Both side panels start hidden, and the combine panel's callbacks are wired before first
		// use so that selections, additions and completion reach this component.
		this._gatherWayComponent.Hide();
		this._gatherWayComponent.SetController(this._GetController());

		this._combineComponent = this.transform.Find("Combine").GetComponent<UIItemCombineComponent>();
		this._combineComponent.OnSelectedItemGather = this._GatherData;
		this._combineComponent.AddReference();
		this._combineComponent.Hide();
		this._combineComponent.OnItemAdd = this._AddCombineData;
		this._combineComponent.OnItemBack = this._BackCombineData;
		this._combineComponent.OnCombineFinished = _ShowCombineSuccessEffect;

		// The level-up effect lives under the change button; it is switched off here and turned on
		// only after a combine finishes.
		this._effectObj = this._changeBtn.transform.Find("FX_Item_LevelUp").gameObject;	

		this.transform.localPosition = new Vector3(0f, 0f, -1000f);
		this._InitEffectObj();
		this._SetCaption();
	}

	/// <summary>
	/// Gather-way callback installed by _OpenCombine: when an item changes there, the view returns
	/// to the combine panel.
	/// </summary>
	private void _BackFromGatherData(object data)
	{
		this._OpenCombine();
	}

	/// <summary>
	/// Runs when the combine panel asks for sources of a material. _OpenGatherWay first loads this
	/// panel's own item, so the material is set again afterwards to replace it.
	/// </summary>
	private void _GatherData(object data)
	{
		this._combineComponent.Hide();
		this._OpenGatherWay();
		this._gatherWayComponent.SetItemData((ItemDataBase)data);
		this._gatherWayComponent.SetBackDele(this._CloseGatherWay);
	}

	/// <summary>
	/// Refreshes the icon, attribute list, owned count and level text. The level line reads
	/// _setrvantId, so SetServantId should be called first for the right servant to be used.
	/// </summary>
	public virtual void SetItemData(ItemDataBase data)
	{
		this._data = data;	
		this._item.Show();
		this._item.SetData(this._data);
		this._itemAttrList.Show();
		this._itemAttrList.SetData(this._data);
		this._Bind();
	}

	public void SetSlotType(int slot)
	{
		this._slot = slot;
	}

	protected virtual void _Bind()
	{
		this._SetNum();
		this._SetLevel();
	}

	protected virtual ItemStruct _GetItemStruct(int itemTempleteID)
	{
		return ViSealedDB<ItemStruct>.Data(itemTempleteID);
	}

	protected void _ChangeBtnOnClick(GameObject go)
	{
		// Each press clears the collected combine entries, both in this list and in the combine
		// panel, before acting.
		this._combineDataList.Clear();
		this._combineComponent.ClearDatas();

		switch (this._showType)
		{
			case viewItemInfoEnum.ViewToPutOn:
				{
					// ViewToPutOn with the item in the bag: if the required level is above the
					// servant's level, a notice is shown and the panel stays open. Otherwise the
					// item is equipped and the panel closes further below.
					if (this._IsHaveItemInBag())
					{
						if (this._isLevelArrived())
						{
							cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
							AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(103));
							return;
						}else
						{
							this._PutOn();
						}
					}
					else
					{
						if (this._IsHaveCombineRule())
						{
							this._OpenCombine();
							return;
						}
						else
						{
							// Clearing OnItemChanged stops gather-way from returning to a combine
							// panel that was never opened here.
							this._gatherWayComponent.OnItemChanged = null;
							this._OpenGatherWay();
							return;
						}
					}
				}
				break;
			case viewItemInfoEnum.ViewToGather:
				{
					// ViewToGather and ViewToCombine open their panel and keep this one open; only
					// ViewOnly and an equip attempt reach the click sound and close.
					this._OpenGatherWay();
					return;
				}
			case viewItemInfoEnum.ViewToCombine:
				{
					this._OpenCombine();
					return;
				}
		}

		SoundManager.Instance.PlayButtonClickSound();
		this._Close();
	}

	private bool _IsHaveItemInBag()
	{
		uint itemTemplateID = (uint)this._data.ItemTemplate;
		// Counts ordinary game items of this template in the local player's bag; any count above
		// zero means the item is owned.
		int itemCount = LocalPlayerControler.Instance.GetItemCount(itemTemplateID, GameItemType.GAME_ITEM_TYPE_ITEM);
		return itemCount > 0;
	}

	private void _OpenGatherWay()
	{
		// The item root and the gather panel are both moved to (-140, 48).
		this._itemGameRoot.transform.localPosition = new Vector3(-140, 48, 0);
		this._gatherWayComponent.gameObject.transform.localPosition = new Vector3(-140, 48, 0);
		this._gatherWayComponent.Show();
		this._gatherWayComponent.SetItemData(this._data);
		this._gatherWayComponent.SetBackDele(this._CloseGatherWay);
		// Gather-way also counts as an open side panel, so the caption takes the opened branch.
		this._SetCombineOpenedStatus(true);
	}

	private void _CloseGatherWay()
	{
		this._itemGameRoot.transform.localPosition = new Vector3(0, 48, 0);
		this._gatherWayComponent.Hide();
		this._SetCombineOpenedStatus(false);
	}

	private void _SetCombineOpenedStatus(bool bActive)
	{
		this._combineCompIsOpened = bActive;
		this._SetButtonCaption();
	}

	private void _OpenCombine()
	{
		// While combine is open, an item change in gather-way comes back here through
		// _BackFromGatherData.
		this._gatherWayComponent.OnItemChanged = this._BackFromGatherData;
		this._gatherWayComponent.Hide();

		this._itemGameRoot.transform.localPosition = new Vector3(-140, 48, 0);
		this._combineComponent.gameObject.transform.localPosition = new Vector3(-140, 48, 0);
		this._combineComponent.Show();
		this._combineComponent.SetItemData(this._data);
		this._combineComponent.SetBackDele(this._CloseCombine);
		// Replays the collected combine entries into the combine panel after its own item has been
		// set.
		this._SetCombineData();

		this._SetCombineOpenedStatus(true);
	}

	private void _CloseCombine()
	{
		this._itemGameRoot.transform.localPosition = new Vector3(0f, 48, 0);
		this._combineComponent.Hide();
		this._SetCombineOpenedStatus(false);
	}

	private bool _IsHaveCombineRule(ItemDataBase data)
	{
		return ItemCombineDLL.Instance.IsHaveCombineRule(data);
	}

	private bool _IsHaveCombineRule()
	{
		return ItemCombineDLL.Instance.IsHaveCombineRule(this._data);
	}

	private void _PutOn()
	{
		ReceiveDataItemProperty item = new ReceiveDataItemProperty();
		uint itemTemplateID = (uint)this._data.ItemTemplate;
		// The bag lookup runs only when an item-change delegate is set. Without one, nothing is
		// equipped and no tip appears, but the caller still closes the panel.
		bool isGetData = this._OnItemChagneBtnDele != null && LocalPlayerControler.Instance.GetDecorationItemFromBagByItemTemplete(itemTemplateID, ref item);
		if (isGetData)
		{
			this._OnItemChagneBtnDele(this._slot, item.ID.Value);
			string attrTip = string.Empty;
			ItemStruct itemStrcut = ViSealedDB<ItemStruct>.Data(itemTemplateID);
			// Builds one tip line for each attribute whose AttrID is above zero, with a newline
			// after each line except the one in the last array slot. For ids 5, 0, 7 this gives
			// two lines: the first ends in a newline and the zero entry is left out.
			for (int i = 0; i < itemStrcut.m_kAttrList.Length; i++)
			{
				ItemStruct.AttrNode node = itemStrcut.m_kAttrList[i];
				if (node.AttrID > 0)
				{
					// The Name of text 384 is the format string, taking the attribute name as {0}
					// and the value as {1}.
					attrTip += string.Format(ViSealedDB<UITextStruct>.Data(384).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(node.AttrID), node.AttValue);
					if (i < itemStrcut.m_kAttrList.Length - 1)
					{
						attrTip += "\n";
					}
				}
			}
			AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(attrTip, 40, 0, 0, UITipNoticeWnd.TipMsgTypeEnum.MSG_NONE);

		}
	}

	private void _BackBtnOnClick(GameObject go)
	{
		this._Close();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
	}

	private void _Close()
	{
		// The owner's back delegate takes precedence; without one, the controller's parent handles
		// Back.
		if (this._OnBackBtnDel != null)
		{
			this._OnBackBtnDel();
		}
		else
		{
			this._GetController().GetParent().Back();
		}
	}

	private void _ShowDisableMsg()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(100));
	}

	private void _SetCaption()
	{
		this._baseGroupTitle.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(38).Note;
	}

	private void _SetNum()
	{
		// 拥有
		int total = LocalPlayerControler.Instance.GetItemCount((uint)this._data.ItemTemplate, GameItemType.GAME_ITEM_TYPE_ITEM);

		ItemStruct itemTempleteData = ViSealedDB<ItemStruct>.Data(this._data.ItemTemplate);
		string countText = string.Empty;
		// A zero count uses the Name of text 128 and any other count uses its Note; both are
		// formatted with the count and then placed inside text 100100.
		if (total == 0)
		{
			countText = string.Format(this._GetTextName(128), total);
		}
		else
		{
			string nameTemplete = this._GetTextNote(128);		
			countText = string.Format(nameTemplete, total);
		}

		this._totalSwardObj.transform.Find("Dec").GetComponent<UILabel>().text = itemTempleteData.m_Describe;
		this._totalSwardObj.transform.Find("OwnLabel").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(100100).Name, countText);
	}

	private void _SetLevel()
	{
		if (this._isLevelArrived())
		{
			// The level line is shown only when the item's required level is above the servant's
			// HeroLevel; otherwise it is left blank.
			this._requiredLevelLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(100110).Name, this._GetItemStruct(this._data.ItemTemplate).m_NeedLevel);
		}
		else
		{
			this._requiredLevelLabel.text = string.Empty;
		}
	}

	private bool _isLevelArrived()
	{
		// True when m_NeedLevel exceeds the servant's HeroLevel: a need of 30 against level 25
		// gives true, and equal levels give false.
		return this._GetItemStruct(this._data.ItemTemplate).m_NeedLevel > LocalPlayerControler.Instance.GetServantProperty(this._setrvantId).HeroLevel;
	}

	/// <summary>
	/// Clears all three owner delegates; after this, closing falls back to the parent's Back and
	/// equipping does nothing.
	/// </summary>
	public virtual void ClearDelegate()
	{
		this._OnBackBtnDel = null;
		this._OnChagneBtnDele = null;
		this._OnItemChagneBtnDele = null;
	}

	public virtual void SetBackDele(UIDelegate.Dele backDele)
	{
		this._OnBackBtnDel = backDele;
	}

	public virtual void SetChangeDele(UIDelegate.Dele<int> changeDele)
	{
		this._OnChagneBtnDele = changeDele;
	}

	public virtual void SetItemChangeDele(UIDelegate.Dele<int, ulong> itemChangeDele)
	{
		this._OnItemChagneBtnDele = itemChangeDele;
	}

	/// <summary>
	/// Stores the mode and sets the caption using the texts for a fresh view. Later state changes
	/// use the parameterless overload, which takes its put-on texts from other ids.
	/// </summary>
	public virtual void SetViewType(viewItemInfoEnum showType)
	{
		this._showType = showType;
		this._SetButtonCaption(this._showType);
	}

	/// <summary>
	/// ViewToPutOn chooses among four texts: the bag holds the item; no side panel is open and a
	/// rule exists; no side panel is open and there is no rule; or a side panel is open.
	/// ViewToCombine sets no caption here.
	/// </summary>
	private void _SetButtonCaption(viewItemInfoEnum showType)
	{
		switch (showType)
		{
			case viewItemInfoEnum.ViewOnly:
				{
					this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(57);
					break;
				}
			case viewItemInfoEnum.ViewToPutOn:
				{
					if (this._IsHaveItemInBag())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100120).Name;
					}
					else if (!this._combineCompIsOpened && this._IsHaveCombineRule())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100130).Name;
					}
					else if (!this._combineCompIsOpened && !this._IsHaveCombineRule())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(156);
					}
					else
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100140).Name;
					}
					break;
				}
			case viewItemInfoEnum.ViewToGather:
				{
					this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(106);
					break;
				}
		}
	}

	/// <summary>
	/// Makes the same decision as the overload above but reads _showType; it is used after panels
	/// open or close and after a combine.
	/// </summary>
	private void _SetButtonCaption()
	{
		switch (this._showType)
		{
			case viewItemInfoEnum.ViewOnly:
				{
					this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(57);
					break;
				}
			case viewItemInfoEnum.ViewToPutOn:
				{
					if (this._IsHaveItemInBag())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100150).Name;
					}
					else if (!this._combineCompIsOpened && this._IsHaveCombineRule())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100160).Name;
					}
					else if (!this._combineCompIsOpened && !this._IsHaveCombineRule())
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(156);
					}
					else
					{
						this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100170).Name;
					}
					break;
				}
			case viewItemInfoEnum.ViewToGather:
				{
					this._changeBtn.transform.Find("Caption").GetComponent<UILabel>().text = this._GetTextName(106);
					break;
				}
		}
	}

	/// <summary>
	/// After a combine, the effect is reset and then shown, and the caption is recomputed to pick
	/// up any change in the bag count.
	/// </summary>
	private void _ShowCombineSuccessEffect()
	{
		this._InitEffectObj();
		this._effectObj.SetActive(true);
		this._SetButtonCaption();
	}

	private void _InitEffectObj()
	{
		this._effectObj.SetActive(false);
	}

	/// <summary>
	/// Passes the returned entry to the manager's RemoveAfter.
	/// </summary>
	private void _BackCombineData(object data)
	{
		this._combineDataList.RemoveAfter((CombineItemData)data);
	}

	private void _AddCombineData(object data)
	{
		// Only the template id is copied from the added item; RequiredNum is whatever the new
		// entry holds by default.
		CombineItemData combineItemData = new CombineItemData();
		combineItemData.ItemTemplate = ((ItemDataBase)data).ItemTemplate;

		this._combineDataList.AddItem(combineItemData.ItemTemplate, combineItemData.RequiredNum);
	}

	private void _SetCombineData()
	{
		// Walks the list from its head until IsEnd, passing each entry's data to the combine
		// panel.
		ViDoubleLinkNode3<CombineItemData> header = this._combineDataList.GetHead();
		for (; !this._combineDataList.IsEnd(header); ViDoubleLink3<CombineItemData>.Next(ref header))
		{
			this._combineComponent.SetItemData(header.Data);
		}
	}

	public void SetServantId(ulong setrvantId)
	{
		this._setrvantId = setrvantId;
	}
}
