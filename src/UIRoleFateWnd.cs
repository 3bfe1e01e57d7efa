/*
 * Wraps UIRoleFateComponment in a window controller. AddReference finds the component on the
 * "Anchors" child, adds one if it is missing, and registers it as a sub-panel. SetData forwards
 * the id and does nothing if AddReference has not run yet.
 */
using UnityEngine;
using static WndModuleDefine;

public class UIRoleFateWnd : ViewController
{
	UIRoleFateComponment _comp;
	public UIRoleFateWnd (WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)

	{

	}

	public UIRoleFateComponment Comp
	{
		get{return _comp;}
	}

	public override void AddReference ()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoleFateComponment>();
		if(_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoleFateComponment>();
		}
			AddSubPanel(_comp);

	}
	
	public void SetData(ulong id)
	{
		if(_comp != null)
		{
			_comp.SetData(id);
		}
	}
}
