/*
 * Controls the rank-choice dialog. AddReference finds the UIEquipDecomposeChooseWndComponent on
 * the Anchors child, or adds one there, and registers it as a sub-panel. Each SetData overload
 * hands over the panel that opened the dialog, so confirm reports back to it; these calls are
 * ignored before AddReference.
 */
using UnityEngine;

public class UIEquipDecomposeChooseWnd : ViewController
{
	private UIEquipDecomposeChooseWndComponent _comp;
	public UIEquipDecomposeChooseWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }
    
	public UIEquipDecomposeChooseWndComponent Comp
	{
		get {
		    return _comp;
		}
	}
	
	public override void Open()
	{
		base.Open();
	}

	public override void DeleteEventListener ()
	{
		base.DeleteEventListener ();
		// _comp must already be set by AddReference; otherwise this line throws.
		_comp.DeleteEventListener ();
	}
	
	public override void AddReference()
	{
		base.AddReference();
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEquipDecomposeChooseWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEquipDecomposeChooseWndComponent>();
		}
		AddSubPanel(_comp);
	}
	
	public void SetData(UITieJiangFenJiePanelComponent value)
	{
		if (_comp != null)
		{
			_comp.SetData(value);
		}
	}

	public void SetData(UITieJiangTiLianPanelComponent value)
	{
		if (_comp != null)
		{
			_comp.SetData(value);
		}
	}

	public void SetData(UITieJiangLianHunPanelComponent value)
	{
		if (_comp != null)
		{
			_comp.SetData(value);
		}
	}
}
