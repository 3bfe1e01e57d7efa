/// <summary>
/// Controller for the gift select window. AddReference finds or creates the
/// UIGiftSelectWndComponent on Anchors and adds it as a sub-panel, SetData forwards an item ID and
/// count once that component exists, and DeleteEventListener also clears the component's listeners.
/// </summary>
public class UIGiftSelectWnd : ViewController
{
    private UIGiftSelectWndComponent _comp;
    public UIGiftSelectWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public UIGiftSelectWndComponent Comp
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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIGiftSelectWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIGiftSelectWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(ulong itemId, int itemCount)
    {
        if (_comp != null)
        {
            _comp.SetData(itemId, itemCount);
        }
    }
}
