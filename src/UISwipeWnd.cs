/// <summary>
/// Guide page window for a swipe step (GuideTemplateType.Swipe); its panel is UISwipeComponent.
/// </summary>
public class UISwipeWnd : ViewController, UIGuidePageTemplateInterface
{
    private UISwipeComponent _comp;
    private GuidePageStruct _page;

    public UISwipeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UISwipeComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISwipeComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISwipeComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// The page is kept so that it reaches the panel also when the window is built after this call.
    /// </summary>
    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        if (_comp != null && _page != null)
        {
            _comp.SetData(_page);
        }
    }

    public void SetData(GuidePageStruct page)
    {
        _page = page;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageSwipe);
        if (_comp != null)
        {
            _comp.SetData(page);
        }
    }

    public void hidePage()
    {
        _page = null;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageSwipe);
    }

    public void handleWaitingEvent(string eventName)
    {
    }
}
