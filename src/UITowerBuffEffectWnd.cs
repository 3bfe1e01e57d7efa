/// <summary>
/// Window controller for the buff-effect popup: AddReference finds or attaches
/// UITowerBuffEffectWndComponent on the Anchors child and registers it as a sub-panel, and SetData
/// passes a buffer on to that component.
/// </summary>
public class UITowerBuffEffectWnd : ViewController
{
    private UITowerBuffEffectWndComponent _comp;

    public UITowerBuffEffectWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UITowerBuffEffectWndComponent Comp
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

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerBuffEffectWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerBuffEffectWndComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Before AddReference has set the component, the buffer is dropped without effect.
    /// </summary>
    public void SetData(CraftSpaceBuffer buffer)
    {
        if (this._comp != null)
        {
            _comp.SetData(buffer);
        }
    }
}
