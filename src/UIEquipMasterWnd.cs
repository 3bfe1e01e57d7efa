/*
 * Window controller for the equipment master screen. It holds the hero property that its panel
 * component reads, and binds that component on the Anchors node when references are added. Back
 * restores the servant window when leaving the equip main child, then redraws the panel.
 */
using UnityEngine;

public class UIEquipMasterWnd : ViewController
{
	public enum EQUIP_MASTER_STATE
	{
		None,
		MASTER_STRENGE,
		MASTER_STAR,
		MASTER_UPGRADE
	}
	public ReceiveDataServantInPlayerProperty servantInPlayerProperty;
	private UIEquipMasterWndComponent _comp;
	public UIEquipMasterWndComponent Comp {
		get {
			return this._comp;
		}
	}

	public UIEquipMasterWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
	{
	}

	public override void Open ()
	{
		base.Open ();
	}

	public override void Show ()
	{
		base.Show ();
	}

	public override void Close ()
	{
		base.Close ();
	}

	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();
		this._comp.DeleteEventListener ();
	}

	public override void Back ()
	{
		// jumpToEquip hides the servant window when it opens the equip main child, so it is shown
		// again here.
		if (this.Child == WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN) {
			AllWndInstance.Instance.UIServantWndInstance.Show();
		}
		this._comp.initView();
		base.Back();
	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		// Reuses a panel component already on Anchors and adds one only when none is found.
		this._comp = this.WndRootGameobject.transform.Find ("Anchors").GetComponent<UIEquipMasterWndComponent> ();
		if (this._comp == null) {
			this._comp = this.WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<UIEquipMasterWndComponent> ();
		}
		AddSubPanel (this._comp);
	}
	public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty){
		this.servantInPlayerProperty = servantInPlayerProperty;
	}
}
