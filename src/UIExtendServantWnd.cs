/*
 * Window controller for choosing and confirming a servant inheritance. It owns the
 * UIExtendServantWndComponent it finds or adds on "Anchors" and forwards SetData and
 * DeleteEventListener to it.
 */
using UnityEngine;

public class UIExtendServantWnd : ViewController
{
	/// <summary>
	/// 组件
	/// </summary>
	private UIExtendServantWndComponent _comp;

	public UIExtendServantWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	// 弹出窗口
	public override void Open()
	{
		base.Open();
	}

	public override void Back()
	{

		// Returning from the choose child refreshes the target view, which the choose window set
		// through Comp.extendSrvantProperty.
		if (Child == WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_CHOOSE_WND)
		{
			_comp.OnExtendServantChoose();
		}
		base.Back();
	}

	public UIExtendServantWndComponent Comp{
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
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIExtendServantWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExtendServantWndComponent>();
		}
		AddSubPanel(_comp);
	}

	public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
	{
		// Ignored until AddReference has created the component.
		if(_comp != null)
		{
			_comp.SetData(servantInPlayerProperty);
		}
	}
}
