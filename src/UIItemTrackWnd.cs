/// <summary>
/// Item track window controller.
/// </summary>
public class UIItemTrackWnd : ViewController
{
    private UIItemTrackWndComponent _comp;

    public UIItemTrackWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIItemTrackWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemTrackWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemTrackWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
