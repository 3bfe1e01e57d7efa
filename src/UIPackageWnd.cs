/// <summary>
/// Package (bag) window controller.
/// </summary>
public class UIPackageWnd : ViewController
{
    private UIPackageComponent _comp;

    public UIPackageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIPackageComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPackageComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPackageComponent>();
        }

        AddSubPanel(_comp);
    }
}
