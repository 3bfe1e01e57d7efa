/// <summary>
/// Puzzle window controller.
/// </summary>
public class UIPuzzleWnd : ViewController
{
    private UIPuzzleWndComponent _comp;

    public UIPuzzleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIPuzzleWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPuzzleWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPuzzleWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
