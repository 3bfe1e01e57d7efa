/// <summary>
/// Role board window controller.
/// </summary>
public class UIRoleBoardWnd : ViewController
{
    private UIRoleBoardComponent _comp;

    public UIRoleBoardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRoleBoardComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoleBoardComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoleBoardComponent>();
        }

        AddSubPanel(_comp);
    }
}
