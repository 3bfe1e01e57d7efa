/// <summary>
/// Red packet window controller.
/// </summary>
public class UIRedPacketWnd : ViewController
{
    private UIRedPacketComponent _comp;

    public UIRedPacketWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRedPacketComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRedPacketComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRedPacketComponent>();
        }

        AddSubPanel(_comp);
    }
}
