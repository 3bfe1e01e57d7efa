/*
 * Window controller that finds the role-name component under Anchors, or adds it if missing, and
 * registers it as a sub-panel. On Open it asks that component to show the splash window.
 * SetRandName passes names on to it and is ignored until the component exists.
 */
using UnityEngine;

/// <summary>
/// UI创建角色名称面板
/// </summary>
public class UICreateRoleNameWnd : ViewController
{
	private UICreateRoleNameComponent _comp;

    /// <summary>
    /// UI创建角色名称面板
    /// </summary>
    public UICreateRoleNameWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }
	
	public UICreateRoleNameComponent Comp
	{
		get{ return _comp;}
	}
	
	public override void Open ()
	{
		base.Open ();
		showSplash();
	}
	
	private void showSplash() 
	{
		if(null != _comp)
		{
			_comp.showSplash();
		}	
	}
	
	
	public override void Back ()
	{
		base.Back ();
	}

    public override void AddReference()
    {
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICreateRoleNameComponent>();
		if (null == _comp)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICreateRoleNameComponent>();
		}
		
		AddSubPanel(_comp);
    }

	public void SetRandName(string name)
	{
		if(null != _comp)
		{
			_comp.SetRandName(name);
		}
	}
}
