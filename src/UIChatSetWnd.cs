/*
 * Window controller that attaches a UIChatSetComponent to the prefab's Anchors child and forwards
 * the value, title, description and callbacks to it.
 */
using UnityEngine;

public class UIChatSetWnd : ViewController
{
	private UIChatSetComponent _hudComp;

	public UIChatSetWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
		 
	}

	public UIChatSetComponent HudComp
	{
		get
		{ 
			return _hudComp;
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
		// Reuses a component already on Anchors, otherwise adds one, then registers it as a sub
		// panel.
		_hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChatSetComponent>();
	    if (_hudComp == null)
	    {
	        _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChatSetComponent>();
	    }
        AddSubPanel(_hudComp);
	}

	/// <summary>
	/// Each forwarding setter is skipped while _hudComp is null, which is the case before
	/// AddReference has run.
	/// </summary>
	public void SetValue(int value)
	{
		if (_hudComp != null)
		{
			_hudComp.SetValue(value);
		}
	}

	public void SetDele(UIDelegate.Dele<int> okDele, UIDelegate.Dele canceleDele)
	{
		if (_hudComp != null)
		{
			_hudComp.SetDele(okDele, canceleDele);
		}
	}

	public void SetDescription(string text)
	{
		if (_hudComp != null)
		{
			_hudComp.SetDescription(text);
		}
	}

	public void SetTitle(string title)
	{
		if (_hudComp != null)
		{
			_hudComp.SetTitle(title);
		}
	}
	
}
