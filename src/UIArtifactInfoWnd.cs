/*
 * Window wrapper for the item detail view. AddReference finds or adds the detail component on the
 * "Anchors" child and registers it as a sub panel. SetDele and SetData forward to it and do
 * nothing until it exists.
 */
using UnityEngine;




// 宝典详情

public class UIArtifactInfoWnd : ViewController
{
	private UIArtifactInfoComponent _comp;

	public UIArtifactInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{
	}

	public UIArtifactInfoComponent Comp
	{
		get
		{
			return _comp;
		}
	}


	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIArtifactInfoComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIArtifactInfoComponent>();
		}
		AddSubPanel(_comp);
	}

	public void SetDele(UIDelegate.Dele dele)
	{
		if (_comp != null)
		{
			_comp.SetDele(dele);
		}
	}

	public void SetData(object data)
	{
		if (_comp != null)
		{
			_comp.SetData(data);
		}
	}
}
