/// <summary>
/// Red packet window controller; the broadcast message that announced the packet reaches its
/// UIRedPacketComponent, also when the window is built after the message came.
/// </summary>
public class UIRedPacketWnd : ViewController
{
    private UIRedPacketComponent _comp;
    private NoticeMessage _message;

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

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        if (_comp != null && _message != null)
        {
            _comp.ShowMessage(_message);
        }
    }

    public void ShowMessage(NoticeMessage message)
    {
        _message = message;
        if (_comp != null)
        {
            _comp.ShowMessage(message);
        }
    }
}
