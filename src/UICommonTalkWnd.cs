/// <summary>
/// Guide page window for a talk step (GuideTemplateType.CommonTalk).
/// Shows the page handed over by UIGuideDataManager: its text (Note) on the view's label; a tap on the page hides it.
/// </summary>
public class UICommonTalkWnd : ViewController, UIGuidePageTemplateInterface
{
    private GuidePageStruct _page;

    public UICommonTalkWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public GuidePageStruct Page
    {
        get { return _page; }
    }

    public override void Open()
    {
        base.Open();
        // The talk step's text, on the view's label.
        WndRootGameobject.transform.Find("Anchors/Content").GetComponent<UILabel>().text = _page.Note;
        UIEventListener.Get(WndRootGameobject.transform.Find("Anchors").gameObject).onClick = go => hidePage();
    }

    public void SetData(GuidePageStruct page)
    {
        _page = page;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageCommonTalk);
    }

    public void hidePage()
    {
        _page = null;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageCommonTalk);
    }

    public void handleWaitingEvent(string eventName)
    {
    }
}
