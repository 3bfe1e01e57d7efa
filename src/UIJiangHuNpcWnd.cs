/*
 * Controller for an NPC detail window that finds or creates its UIJiangHuNpcWndComponent under the
 * prefab's "Anchors" child. It forwards listener cleanup and the stronghold ID to that component.
 */
using UnityEngine;
using static WndModuleDefine;

/*
 * 点击：据点，云游名士，护送镖师，活动名称
 * 大概效果：显示一个npc，并列出详情，并带有打工或据点按钮
 */

public class UIJiangHuNpcWnd : ViewController
{
	private UIJiangHuNpcWndComponent _comp;

	public UIJiangHuNpcWnd(WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
	{
	}

    public UIJiangHuNpcWndComponent Comp
    {
        get { return _comp; }
    }

	public override void Open()
	{
		base.Open();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
		_comp.DeleteEventListener();
	}

	public override void AddReference()
	{
		base.AddReference();

		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIJiangHuNpcWndComponent>();

		// If the prefab has no component on Anchors, one is added at runtime, so _comp is set
		// after AddReference.
		if (_comp == null)
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIJiangHuNpcWndComponent>();

		AddSubPanel(_comp);
	}

    /// <summary>
    /// Does nothing if called before AddReference has set _comp.
    /// </summary>
    public void SetData(int strongholdId)
    {
        if(_comp != null)
        {
            _comp.SetData(strongholdId);
        }
    }
}
