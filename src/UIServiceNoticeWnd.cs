/*
 * Window controller for the service notice. AddReference finds the notice component on the Anchors
 * child, or adds one, and registers it as a sub-panel, which Comp then exposes.
 */
using UnityEngine;

public class UIServiceNoticeWnd : ViewController {

	bool isSendProgess;
	UIServiceNoticeComponent _comp;

	public UIServiceNoticeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{
	}

	public UIServiceNoticeComponent Comp {get{ return _comp;}}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
		if(!isSendProgess)
		{
			isSendProgess = true;
		}
	}

	public override void AddReference()
	{
		base.AddReference();
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServiceNoticeComponent>();
		if(_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServiceNoticeComponent>();
		}
		AddSubPanel(_comp);
	}

	public void SetFontSize(int fontSize)
	{
	}
}
