/// <summary>
/// Union technology window controller.
/// </summary>
public class UIUnionTechnologyWnd : ViewController
{
    private UIUnionTechnologyWndComponent _comp;

    public UIUnionTechnologyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIUnionTechnologyWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionTechnologyWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionTechnologyWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
