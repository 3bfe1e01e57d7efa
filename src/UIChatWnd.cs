/// <summary>
/// Chat window controller.
/// </summary>
public class UIChatWnd : ViewController
{
    private UIChatComponent _comp;

    public UIChatWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIChatComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChatComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChatComponent>();
        }

        AddSubPanel(_comp);
    }
}
