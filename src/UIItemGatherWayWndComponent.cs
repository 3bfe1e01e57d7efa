/*
 * Shows where an item can be obtained. It creates a head icon and a rank-coloured name for the
 * item, then turns each positive entry of the item's loot list into a gather row inside a drag
 * panel. AddReference must run before SetItemData, because SetItemData uses the label, container
 * and panel that AddReference looks up. Both the back button and the shader backdrop use one click
 * handler, which picks a single close path: OnItemChanged first, then a delegate from SetBackDele,
 * then the controller's parent or the window manager. Subclasses can change where rows come from
 * by overriding _Bind, _GetItemStruct or _SetItemAttrList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIItemGatherWayWndComponent : BaseSubPanelComp
{
	public UIItemGatherWayWndComponent()
	{
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		UIEventListener.Get(this._backObj).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
	}

	public void SetPosition()
	{
		base.transform.localPosition = new Vector3(0f, 0f, -1000f);
	}

	public override void AddReference()
	{
		base.AddReference();
		this._backBtn = base.transform.Find("GatherInfo/Buttons/ButtonBack").gameObject;
		this._backObj = base.transform.Find("Shader").gameObject;
		this.NameLabel = base.transform.Find("GatherInfo/NameLabel").GetComponent<UILabel>();
		this.HeadContainer = base.transform.Find("GatherInfo/HeadContainer").gameObject;
		this._dragPanel = base.transform.Find("GatherInfo/Panel").GetComponent<UIDragPanelOptimise>();
		this._gatherWapLabel = base.transform.Find("GatherInfo/LabTip").GetComponent<UILabel>();
	}

	public virtual void SetItemData(ItemDataBase data)
	{
		// The combine entry only registers the item template and its required count in
		// _combineDataList, and _Close clears that list again.
		CombineItemData combineItemData = new CombineItemData();
		combineItemData.ItemTemplate = data.ItemTemplate;
		this._combineDataList.AddItem(combineItemData.ItemTemplate, combineItemData.RequiredNum);
		this._data = data;
		GameObject headObject = UICommonItemHeadComponent.CreateItemGameObject(this.HeadContainer.transform, GameItemType.GAME_ITEM_TYPE_ITEM, data.ItemTemplate, 0, false, true, 0, 0, -1, false, false);
		headObject.SetActive(true);
		headObject.transform.localScale = Vector3.one;
		headObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(data.ItemTemplate);
		// The text uses NGUI colour markup: the rank colour goes in brackets before the name, and
		// "[-]" restores the previous colour.
		this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(itemStruct.m_ItemRank).ColorFormatStr, itemStruct.Name);
		this._Bind();
	}

	protected virtual void _Bind()
	{
		this._SetItemAttrList(this._data.ItemTemplate);
	}

	protected virtual ItemStruct _GetItemStruct(int itemTempleteID)
	{
		return ViSealedDB<ItemStruct>.Data(itemTempleteID);
	}

	/// <summary>
	/// When OnItemChanged is set, it receives the current item and nothing is closed here, so any
	/// closing is left to that handler.
	/// </summary>
	private void _BackBtnOnClick(GameObject go)
	{
		if (this.OnItemChanged != null)
		{
			this.OnItemChanged(this._data);
		}
		else
		{
			this._Close();
		}
	}

	private void _Close()
	{
		this._combineDataList.Clear();
		// A delegate set through SetBackDele replaces the default navigation, and the UI sound is
		// then not played either.
		if (this._OnBackBtnDel != null)
		{
			this._OnBackBtnDel();
		}
		else
		{
			// Returns to the parent window when there is one; otherwise the resident window module
			// is destroyed through the window manager.
			if (this._GetController().GetParent() != null)
			{
				this._GetController().GetParent().Back();
			}
			else
			{
				cWndManager.Instance.OutCallDestoryResidentWnd(this._GetController().mWndModule);
			}
			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
		}
	}

	public virtual void SetBackDele(UIDelegate.Dele backDele)
	{
		this._OnBackBtnDel = backDele;
	}

	protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		// The drag panel calls this once for each row it fills, and the cast relies on the list
		// from _SetItemAttrList holding only GatherDataBase values.
		GatherDataBase gatherDataBase = (GatherDataBase)dataElement;
		ItemGatherTemplete gatherItem = go.GetComponent<ItemGatherTemplete>();
		gatherItem.ItemOnClickDele = new UIDelegate.Dele<GatherDataBase>(this._OnSpaceSelected);
		gatherItem.Show();
		gatherItem.SetData(gatherDataBase);
		gatherItem.RefleshIndex(index);
	}

	/// <summary>
	/// Only gather type 0 is checked. For example, a required level of 30 against a player level of
	/// 25 sets level to 30 and returns false. Any other case returns true and leaves level
	/// unchanged.
	/// </summary>
	private bool _IsLevelArrived(GatherDataBase data, ref int level)
	{
		switch (data.GatherType)
		{
		case 0:
		{
			TaskDirectType_LevelLimitType_Pair levelLimitPair = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.GetData(data.spaceID);
			if (levelLimitPair.LevelLimitType.Value > 0)
			{
				level = ViSealedDB<LevelLimitStruct>.Data(levelLimitPair.LevelLimitType.Value).iNeedLevel;
				return level <= Player.LocalPlayer.Property.Level.Value;
			}
			return true;
		}
		case 1:
			break;
		default:
			break;
		}
		return true;
	}

	protected virtual bool _IsMapOpened(uint spaceid)
	{
		return LocalPlayerControler.Instance.IsSpaceOpen(spaceid, false);
	}

	private void _OnSpaceSelected(GatherDataBase data)
	{
	}

	protected virtual void _SetItemAttrList(int itemTemplet)
	{
		List<GatherDataBase> list = new List<GatherDataBase>();
		ItemStruct itemStruct = this._GetItemStruct(itemTemplet);
		for (int i = 0; i < itemStruct.m_kLootList.Length; i++)
		{
			// Entries with a LootValue of zero or less are skipped, so loot values 5, 0 and 7 give
			// two rows with spaceID 5 and 7.
			if (itemStruct.m_kLootList[i].LootValue > 0)
			{
				GatherDataBase item = new GatherDataBase
				{
					spaceID = (uint)itemStruct.m_kLootList[i].LootValue,
					GatherType = itemStruct.m_kLootList[i].LootType.Value,
					ItemID = this._GetDropItemType(itemStruct)
				};
				list.Add(item);
			}
		}
		// The tip label is shown only when there are no rows, but its text is still set every
		// time.
		this._gatherWapLabel.gameObject.SetActive(list.Count == 0);
		this._SetGatherWayLabel(itemTemplet);
		this._UpdateStrangerList(list);
	}

	private void _SetGatherWayLabel(int itemTemplet)
	{
		this._gatherWapLabel.text = this._GetItemStruct(itemTemplet).m_Characters;
	}

	private void _UpdateStrangerList(List<GatherDataBase> list)
	{
		this._dragPanel.Begin<GatherDataBase>(list, new UIDragPanelOptimise.OnRefresh(this._OnRefreshItemCallback), 2, 0, 0f, null, null, null, true);
	}

	/// <summary>
	/// Maps skill books to 2, materials to 1, ride stones to 3 and every other type to 0. Each row
	/// of one item gets the same value.
	/// </summary>
	private int _GetDropItemType(ItemStruct itemStruct)
	{
		int result = 0;
		if (itemStruct.m_ItemType == ItemType.ITEM_TYPE_SKILLBOOK)
		{
			result = 2;
		}
		else if (itemStruct.m_ItemType == ItemType.ITEM_TYPE_MATERIAL)
		{
			result = 1;
		}
		else if (itemStruct.m_ItemType == ItemType.ITEM_TYPE_RIDESTONE)
		{
			result = 3;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public UIDelegate.Dele<object> OnItemChanged;

	protected UIDelegate.Dele _OnBackBtnDel;

	protected viewItemInfoEnum _showType;

	/// <summary>
	/// Starts as an empty item so that _data is not null before SetItemData is called.
	/// </summary>
	protected ItemDataBase _data = new ItemDataBase();

	private ItemCombinDataManager _combineDataList = new ItemCombinDataManager();

	private GameObject _backObj;

	private GameObject _backBtn;

	private UILabel _gatherWapLabel;

	protected UIDragPanelOptimise _dragPanel;

	private UILabel NameLabel;

	private GameObject HeadContainer;
}
