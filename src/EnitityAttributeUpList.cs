/*
 * Shows a list of attribute entries in a scrolling drag panel. AddReference must run first, since
 * it finds the UIDragPanelOptimise on the "Panel" child. Binding fills the panel from _data,
 * passing 5 as the last Begin argument, and an update rebinding refills it the same way. Each item
 * callback casts the element to AttrbuiteData and gives the row's UIAttributeBase an update check
 * that returns true, its references and the data. Only the first-fill callback also writes the row
 * index into the data element.
 */
using System.Collections.Generic;
using UnityEngine;




// 属性列表

public class EnitityAttributeUpList : UIAttributeListTempleteBase<AttrbuiteData>
{

	protected UIDragPanelOptimise _dragPanel;

    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("Panel").GetComponent < UIDragPanelOptimise > ();
    }

    public override void AddEventListener()
    {
		base.AddEventListener();
		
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

    protected override void _Bind()
    {
		base._Bind();
		_SetAttrList();
		

	}

	
	protected virtual void _SetAttrList()
	{
		_InitStrangerList(_data);
	}


	protected virtual void _UpdateAttrList()
	{
		_UpdateStrangerList(_data);
	}

	 protected override void _UpdateBind()
	{
		base._UpdateBind();
		_UpdateAttrList();
	}

	protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		AttrbuiteData attData = (AttrbuiteData)dataElement;
		attData.index = index;
		UIAttributeBase item = go.GetComponent<UIAttributeBase>();
		item.IsOnUpdateDele = _IsUpdate;
		item.AddReference();
		item.SetData(attData);
	}
	private void _InitStrangerList(List<AttrbuiteData> list)
	{
		_dragPanel.Begin(list, _OnRefreshItemCallback,5);
	}
	protected void _OnUpdateRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		AttrbuiteData attData = (AttrbuiteData)dataElement;
		UIAttributeBase item = go.GetComponent<UIAttributeBase>();
		item.IsOnUpdateDele = _IsUpdate;
		item.AddReference();
		item.SetData(attData);
	}
	private void _UpdateStrangerList(List<AttrbuiteData> list)
	{
		_dragPanel.Begin(list, _OnUpdateRefreshItemCallback, 5);
	}
	private bool _IsUpdate()
	{
		return true;
	}
}
