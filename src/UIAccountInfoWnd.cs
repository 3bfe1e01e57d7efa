/// <summary>
/// Account information window controller.
/// </summary>
public class UIAccountInfoWnd : ViewController
{
    private UIAccountInfoWndComponent _comp;

    public UIAccountInfoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIAccountInfoWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIAccountInfoWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIAccountInfoWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
