/// <summary>
/// Martial tournament window controller.
/// </summary>
public class UIWuDaoHuiWnd : ViewController
{
    private UIWuDaoHuiComponent _comp;

    public UIWuDaoHuiWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIWuDaoHuiComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWuDaoHuiComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWuDaoHuiComponent>();
        }

        AddSubPanel(_comp);
    }
}
