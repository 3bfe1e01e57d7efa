/// <summary>
/// Window controller for exchanging or inheriting between two equipment pieces. AddReference finds
/// or adds UIExtendEquipWndComponent on "Anchors" and registers it. SetData passes the servant and
/// both equipment entries to that component.
/// </summary>
public class UIExtendEquipWnd : ViewController
{
    private UIExtendEquipWndComponent _comp;

    public UIExtendEquipWndComponent Comp
    {
        get { return _comp; }
    }

    public UIExtendEquipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Back()
    {
        base.Back();
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Needs AddReference to have run, since _comp is used here without a check.
        _comp.DeleteEventListener();
    }
    public override void AddReference()
    {
        _comp =WndRootGameobject.transform.Find("Anchors").GetComponent<UIExtendEquipWndComponent>();
        if (_comp == null)
        {
            _comp =WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExtendEquipWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(ServantInPlayerProperty servantInPlayerProperty, EquipProperty equipProperty, EquipProperty extendEquipProperty)
    {
        // Before AddReference has run, the call does nothing.
        if (_comp != null)
        {
            _comp.SetData(servantInPlayerProperty, equipProperty, extendEquipProperty);
        }
    }
}
