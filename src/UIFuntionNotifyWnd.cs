/*
 * Controller for a notification window that shows one unlocked skill, achievement, restain or
 * talent entry. AddReference finds or creates the UIFuntionNotifyWndComponent on the Anchors
 * child, and SetData forwards the type and payload to it, ignoring the call until that component
 * exists.
 */
using UnityEngine;

public class UIFuntionNotifyWnd : ViewController
{
    private UIFuntionNotifyWndComponent _comp;

    public UIFuntionNotifyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIFuntionNotifyWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFuntionNotifyWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFuntionNotifyWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(FunctionNotifyType type, object data)
    {
        if (_comp != null)
        {
            _comp.SetData(type, data);
        }
    }

    public enum FunctionNotifyType
    {
        FUNCTION_SKILL = 0,
        FUNCTION_ACHIEVEMENT = 1,
        FUNCTION_RESTAIN = 2,
        FUNCTION_TALENT = 3,
    }
}
