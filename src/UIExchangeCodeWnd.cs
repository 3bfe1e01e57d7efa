/// <summary>
/// Window controller for the exchange-code panel. Open, Show, Close, Back and PopChild only forward
/// to ViewController. AddReference takes UIExchangeCodeWndComponent from the "Anchors" child, adds
/// it when the prefab lacks one, and registers it as a sub-panel, which Comp then exposes to
/// callers.
/// </summary>
public class UIExchangeCodeWnd : ViewController
{
    private UIExchangeCodeWndComponent _comp;

    public UIExchangeCodeWndComponent Comp
    {
        get { return _comp; }
    }

    public UIExchangeCodeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void AddReference()
    {
        _comp =WndRootGameobject.transform.Find("Anchors").GetComponent<UIExchangeCodeWndComponent>();
        if (_comp == null)
        {
            _comp =WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExchangeCodeWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type) // 界面弹出
    {
        base.PopChild(type);
    }

}
