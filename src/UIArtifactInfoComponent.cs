/*
 * Shows the detail view for one item. SetData passes the object to the item template and then
 * lists heroes in a drag panel. The list holds every hero table entry with a nonzero ID, each
 * wrapped as a rank-1 hero item, and _visibleSize is the last Begin argument. Clicking the
 * background cover or the close button calls the delegate given to SetDele, if one is set.
 * AddReference must run before SetData, because it finds the item template, drag panel and labels.
 */
using System.Collections.Generic;
using UnityEngine;





// 宝典详情

public class UIArtifactInfoComponent : BaseSubPanelComp
{
	private UIDelegate.Dele _closeDele;
	private GameObject _backObj;
	private UIItemTemplete _item;
	private object _data;
	private EnitityAttributeList _attributeList;
	protected UIDragPanelOptimise _dragPanel;
	private UILabel _enableHerosCaption;
	private GameObject _closeBtn;

	private int _visibleSize = 4;

	public override void AddReference()
	{
		base.AddReference();

		_item = transform.Find("ArtifactInfo/Item").GetComponent<UIItemTemplete>();
		_item.AddReference();

		_backObj = transform.Find("Cover/Background").gameObject;

		_attributeList = transform.Find("ArtifactInfo/RightAttr").GetComponent<EnitityAttributeList>();
		_attributeList.AddReference();

		_dragPanel = transform.Find("ArtifactInfo/RightAttr/HeroPanel").GetComponent < UIDragPanelOptimise > ();
		_enableHerosCaption = transform.Find("ArtifactInfo/RightAttr/EnableCaption").GetComponent<UILabel>();
		_enableHerosCaption.text = _GetTextName(285);
		_closeBtn = transform.Find("ArtifactInfo/CloseBtn").gameObject;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(_backObj).onClick = _BackBtnOnClick;
		UIEventListener.Get( _closeBtn ).onClick = _BackBtnOnClick;
	}

	public void SetDele(UIDelegate.Dele dele)
	{
		_closeDele = dele;
	}

	private void _BackBtnOnClick(GameObject go)
	{
		HayDebug.LogWarning("_BackBtnOnClick");
		if (_closeDele != null)
		{
			_closeDele();
		}
	}

	public void SetData(object data)
	{
		_data = data;
		_item.SetData(data);
		_SetAttributeList();
		_SetEnabledHeros();
	}

	private void _SetAttributeList()
	{
	}


	private void _SetEnabledHeros()
	{
		// Data given to SetData must be an ItemDataBase, or the cast in _GetData throws; its
		// template ID selects the book table entry.
		MentalBookStruct temp = ViSealedDB<MentalBookStruct>.Data(_GetData().ItemTemplate);
		int equipType = temp.PostionType.Value;
		List<uint> heroIdList = new List<uint>();
		foreach (HeroStruct data in ViSealedDB<HeroStruct>.Datas)
		{
			// Entries with ID 0 are skipped; every other hero table entry is listed.
			if (data.ID == 0)
			{
				continue;
			}
			heroIdList.Add((uint)data.ID);
		}

		List<ItemDataBase> artifactList = new List<ItemDataBase>();
		for (int i = 0; i < heroIdList.Count; i++)
		{
			HeroItemData itemData = new HeroItemData();
			itemData.ItemType = BaseCommonItemEnum.Hero;
			itemData.ItemTemplate = (int)heroIdList[i];
			// Each listed hero item gets only its template ID and rank 1.
			itemData.rank = 1;
			artifactList.Add(itemData);
		}
		_InitStrangerList(artifactList);
	}

	private void _InitStrangerList(List<ItemDataBase> list)
	{
		_dragPanel.Begin(list, _OnUpdateRefreshItemCallback, _visibleSize);
	}
	protected void _OnUpdateRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		ItemDataBase itemData = (ItemDataBase)dataElement;
		// The row comes from UIItemTempleteWithName2.Get instead of GetComponent, and it gets its
		// references before its data.
		UIItemTemplete item = UIItemTempleteWithName2.Get(go);
		item.AddReference();
		item.SetData(itemData);
	}

	private ItemDataBase _GetData()
	{
		return (ItemDataBase)_data;
	}
}
