/// <summary>
/// Window controller for the tower buff shop: AddReference finds or attaches
/// UITowerBuffWndComponent on the Anchors child and registers it as a sub-panel, and reconnect
/// handling is passed on to that component.
/// </summary>
public class UITowerBuffWnd : ViewController
{
    public int FreeRefreshCount;

    private UITowerBuffWndComponent _comp;

    public UITowerBuffWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UITowerBuffWndComponent Comp
    {
        get
        {
            return this._comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerBuffWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerBuffWndComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Skipped when AddReference has not yet set the component.
    /// </summary>
    public override void OnReconnectHandle()
    {
        if (this._comp != null)
        {
            _comp.OnReconnectHandle();
        }
    }
}
