using System;

/// <summary>
/// Month sign-in window controller. FirstServerTime is the day the server opened, which the
/// month count starts from.
/// </summary>
public class UIMonthSignInWnd : ViewController
{
    private UIMonthSignInWndComponent _comp;

    public DateTime FirstServerTime = DateTime.MinValue;

    public UIMonthSignInWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIMonthSignInWndComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMonthSignInWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMonthSignInWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
