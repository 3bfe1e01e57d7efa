/*
 * Weapon window that holds three sub-panels (GatherInfo, StarUp, Magic) under tab keys 0, 1 and 2,
 * and shows one at a time as tabs are chosen. SetData and SetItem forward the entity id and weapon
 * index to every sub-panel. A tab switch hides the previous panel, shows the new one and binds it
 * to the current weapon index. AddReference finds the children and selects tab 0, so it must run
 * before AddEventListener, which wires those objects. Coin and item-list callbacks are attached in
 * AddEventListener and ended, together with the artifact callback, in RemoveEventListener.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponComponent : UIRoleBoardLeftBase
{
	private UIWeaponLevelUpComponent _levelUpComp;
	private UIWeaponStarUpComponent _starUpComp;
	private UIWeaponMagicComponent _magicUpComp;

	private int _selectIndex = 0;
	private int _selectedTabIndex = 0;

	private ViAsynCallback<ViStreamUInt64, ReceiveDataArtifactProperty> _artifactUpdateCallBack = new ViAsynCallback<ViStreamUInt64, ReceiveDataArtifactProperty>();
	private ViAsynCallback<ReceiveDataItemProperty> _equipSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
	private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	private GameObject _backObj;
	private GameObject _closeBtn;

	private WeaponActiveTabListBase _tabList;

	private Dictionary<int, UIWeaponComponetBase> _dic = new Dictionary<int, UIWeaponComponetBase>();

	public override void Show()
	{
		base.Show();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		// The backdrop and the close button share one handler, so both close the window.
		UIEventListener.Get(_backObj).onClick = _CloseBtnOnClick;
		UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
		_tabList.OnItemSelected = _OnSelectedChanged;
		_tabList.AddEventListener();

		Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
		Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_equipSlotUpdateCallBack, _EquipSlotUpdateCallBack);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_artifactUpdateCallBack.End();
		_coinUpdateCallBack.End();
		_equipSlotUpdateCallBack.End();
	}

	public override void SetData(ulong id)
	{
		base.SetData(id);
		// Indexes the dictionary by 0..Count−1, which relies on the keys being exactly 0, 1 and 2
		// as filled in AddReference; before AddReference, Count is 0 and nothing is forwarded.
		for(int i = 0;i<_dic.Count;i++)
		{
			_dic[i].SetData(id);
		}
	}

	public override void AddReference()
	{
		base.AddReference();

		_backObj = this.transform.Find("Shader").gameObject;
		_closeBtn = this.transform.Find("CloseBtn").gameObject;

		_levelUpComp = this.transform.Find("GatherInfo").GetComponent<UIWeaponLevelUpComponent>();
		// If GatherInfo has no level-up component, one is added at runtime, so _levelUpComp is set
		// after this point.
		if (_levelUpComp == null)
		{
			_levelUpComp = this.transform.Find("GatherInfo").gameObject.AddComponent<UIWeaponLevelUpComponent>();
		}
		_levelUpComp.AddReference();

		_tabList = this.transform.Find("Tabs").GetComponent<WeaponActiveTabListBase>();
		_tabList.AddReference();
		// Three tab entries, matching the three sub-panels stored in _dic.
		_tabList.InitContainerSize(3);

		_starUpComp = this.transform.Find("StarUp").GetComponent<UIWeaponStarUpComponent>();
		_starUpComp.AddReference();

		_magicUpComp = this.transform.Find("Magic").GetComponent<UIWeaponMagicComponent>();
		_magicUpComp.AddReference();

		_dic[0] = _levelUpComp;
		_dic[1] = _starUpComp;
		_dic[2] = _magicUpComp;

		// Because _selectedTabIndex is also 0, panel 0 is first hidden, then shown and bound with
		// weapon index 0.
		_OnSelectedChanged(0);
	}

	private void _CloseBtnOnClick(GameObject go)
	{
		// Destroys the resident weapon window rather than only hiding it.
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WEAPON);
	}

	public virtual void SetItem(int id)
	{
		_selectIndex = id;
		for (int i = 0; i < _dic.Count; i++)
		{
			_dic[i].SetItem(id);
		}
	}

	private void _OnDataUpdated()
	{
		// Only the currently visible panel is refreshed when data changes.
		if (_dic.ContainsKey(_selectedTabIndex))
			_dic[_selectedTabIndex].UpdateData();
	}

	private void _OnSelectedChanged(int index)
	{
		if (_dic.ContainsKey(_selectedTabIndex))
			_dic[_selectedTabIndex].Hide();
		// An index with no panel still becomes the selected tab, so no panel is left visible.
		if(_dic.ContainsKey(index))
		{
			_dic[index].Show();
			_dic[index].SetItem(_selectIndex);
		}
		_selectedTabIndex = index;
	}

	private void _ArtifactUpdateCallBack(uint eventID, ViStreamUInt64 key, ReceiveDataArtifactProperty node)
	{
		_OnDataUpdated();
	}

	private void _EquipSlotUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
	{
		
	}

	private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		
	}
}
