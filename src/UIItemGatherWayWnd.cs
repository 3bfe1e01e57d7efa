/// <summary>
/// Item gather-way window controller.
/// </summary>
public class UIItemGatherWayWnd : ViewController
{
    private UIItemGatherWayWndComponent _comp;

    public UIItemGatherWayWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIItemGatherWayWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemGatherWayWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemGatherWayWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
