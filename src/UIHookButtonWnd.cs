/// <summary>
/// Guide page window that points at a button (GuideTemplateType.HookButton).
/// Shows the page handed over by UIGuideDataManager; the prefab draws it.
/// </summary>
public class UIHookButtonWnd : ViewController, UIGuidePageTemplateInterface
{
    private GuidePageStruct _page;

    public UIHookButtonWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public GuidePageStruct Page
    {
        get { return _page; }
    }

    public void SetData(GuidePageStruct page)
    {
        _page = page;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageHookButton);
    }

    public void hidePage()
    {
        _page = null;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageHookButton);
    }

    public void handleWaitingEvent(string eventName)
    {
    }
}
