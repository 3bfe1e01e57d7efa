/*
 * View controller for the second activity window. It wraps one UIActivityTwoWndComponent and
 * forwards close and SetData calls to it.
 */
using UnityEngine;

public class UIActivityTwoWnd : ViewController
{
	private UIActivityTwoWndComponent _comp;

	public UIActivityTwoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{

	}

	public UIActivityTwoWndComponent Comp { get { return _comp; } }

	public override void Open()
	{
		base.Open();
	}

	public override void Back()
	{
		base.Back();
	}

	public void _OnCloseCallBack()
	{
		_comp._BackBtnOnClick(null);
	}

	public override void AddReference()
	{
		base.AddReference();

		// The component is taken from the "Anchors" child, or added there if it is missing, and
		// then registered as a sub-panel.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityTwoWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityTwoWndComponent>();
		}
		AddSubPanel(_comp);
	}

	/**
     * 供外部调用的函数，用以设定活动副本数据
     * */
	public void SetData(ActivitySpace data, ActivityRewardStruct activityRewardStruct)
	{
		// Before AddReference has run, the call is silently dropped.
		if (_comp != null)
		{
			_comp.SetData(data, activityRewardStruct);
		}
	}
}
