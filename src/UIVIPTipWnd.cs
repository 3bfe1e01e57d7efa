/// <summary>
/// Controller for the VIP tip window. AddReference finds the UIVIPTipComponent on the Anchors
/// child, adding one if it is absent, and registers it as a sub-panel. SetData forwards the tip
/// type, level and gold amount (0 by default) to that component, and does nothing before the
/// component exists.
/// </summary>
public class UIVIPTipWnd : ViewController
{
    public enum TipType
    {
        TIP_TYPE_GOLD = 0,
        TIP_TYPE_VIP = 1,
    }
    private UIVIPTipComponent _comp;
    public UIVIPTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {
    }
    public UIVIPTipComponent Comp
    {
        get { return _comp; }
    }
    public override void Open()
    {
        base.Open();
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Close()
    {
        base.Close();
    }
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIVIPTipComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIVIPTipComponent>();
        }
        AddSubPanel(_comp);
    }
    public void SetData(TipType TipType, int vipLevel, int gold = 0)
    {
        if (_comp != null)
        {
            _comp.SetData(TipType, vipLevel, gold);
        }
    }
}
