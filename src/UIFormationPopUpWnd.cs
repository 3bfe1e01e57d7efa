/*
 * Window controller for the formation pop-up. It binds UIFormationPopUpWndComponent from the
 * Anchors child and forwards the space ID, the formation dictionary and the position to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFormationPopUpWnd : ViewController
{
 
	private UIFormationPopUpWndComponent _comp;
	
	public UIFormationPopUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName , -1)
	{
	}

	public UIFormationPopUpWndComponent Comp
	{
		get { return _comp; }
	}

    public override void Open()
    {
        base.Open();

    }

    public override void AddReference()
	{
		base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFormationPopUpWndComponent>();
		if (_comp == null)
		{
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFormationPopUpWndComponent>();
		}
		AddSubPanel(_comp);
	}

    public void SetData(int spaceId,Dictionary<int,int> formationDic,int pos)
    {
        // Data passed before AddReference has bound the component is dropped, not stored for
        // later.
        if (_comp!=null)
        {
            _comp.SetData(spaceId,formationDic,pos);
        }
    }
}
