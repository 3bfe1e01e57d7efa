/*
 * Window controller for the inheritance result. AddReference finds or adds
 * UIExtendServantResultWndComponent on the "Anchors" child and registers it as a sub-panel.
 * SetData and DeleteEventListener are forwarded to that component.
 */
using UnityEngine;

public class UIExtendServantResultWnd : ViewController
{
	/// <summary>
	/// 组件
	/// </summary>
	private UIExtendServantResultWndComponent _comp;

	public UIExtendServantResultWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	// 弹出窗口
	public override void Open()
	{
		base.Open();
	}

    
    public UIExtendServantResultWndComponent Comp{
        get{
            return _comp;
        }
    }

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
		_comp.DeleteEventListener();
	}

	// 窗口相关元素的引用添加
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIExtendServantResultWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExtendServantResultWndComponent>();
		}
		AddSubPanel(_comp);
	}

	/// <summary>
	/// Data is dropped if this is called before AddReference has created the component.
	/// </summary>
	public void SetData(ServantInPlayerProperty servantInPlayerProperty, ServantInPlayerProperty extendSrvantProperty, int chipCount, int zhenQiCount)
	{
		if(_comp != null)
		{
			_comp.SetData(servantInPlayerProperty, extendSrvantProperty, chipCount, zhenQiCount);
		}
    }

}
