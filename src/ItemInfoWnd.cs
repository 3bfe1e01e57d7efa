/*
 * Window controller that hosts one ItemInfoComponent on its Anchors child and forwards data, view
 * mode, slot, servant and delegates to it. AddReference reuses the component if the prefab already
 * has one and attaches a new one otherwise, then registers it as a sub-panel. Every setter does
 * nothing until AddReference has run, so calls made earlier are lost.
 */
using UnityEngine;

public class ItemInfoWnd : ViewController
{
	private ItemInfoComponent _comp = null;

	public ItemInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{

	}

	public override void Open()
	{
		base.Open();
	}

	public override void Back()
	{
		base.Back();
	}

	public override void AddReference()
	{
		this._comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<ItemInfoComponent>();
		if (this._comp == null)
		{
			this._comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ItemInfoComponent>();
		}
		this.AddSubPanel(this._comp);
	}

	public void SetData(ItemDataBase data)
	{
		if (this._comp != null)
		{
			this._comp.SetItemData(data);
		}
	}

	public virtual void SetBackDele(UIDelegate.Dele backDele)
	{
		if (this._comp != null)
		{
			this._comp.SetBackDele(backDele);
		}
	}

	public virtual void SetChangeDele(UIDelegate.Dele<int> changeDele)
	{
		if (this._comp != null)
		{
			this._comp.SetChangeDele(changeDele);
		}
	}

	public virtual void SetItemChangeDele(UIDelegate.Dele<int, ulong> itemChangeDele)
	{
		if (this._comp != null)
		{
			this._comp.SetItemChangeDele(itemChangeDele);
		}
	}

	public virtual void SetViewType(viewItemInfoEnum showType)
	{
		if (this._comp != null)
		{
			this._comp.SetViewType(showType);
		}
	}

	public void SetSlotType(int slot)
	{
		if (this._comp != null)
		{
			this._comp.SetSlotType(slot);
		}
	}

	public void SetServantId(ulong servantId)
	{
		if (this._comp != null)
		{
			this._comp.SetServantId(servantId);
		}
	}
}
