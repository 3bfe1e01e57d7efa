/// <summary>
/// Window controller for choosing a servant. It holds the servant being matched and that servant's
/// HeroStruct, which each list entry reads to decide whether to show its mask. AddReference finds
/// or adds the list component on "Anchors" and registers it.
/// </summary>
public class UIExtendServantChooseWnd : ViewController
{
    public ServantInPlayerProperty servantInPlayerProperty;
    public HeroStruct heroStruct;

    private UIExtendServantChooseWndComponent _comp;

    public UIExtendServantChooseWndComponent Comp
    {
        get { return _comp; }
    }

    public UIExtendServantChooseWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }


    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }
    public override void AddReference()
    {
        _comp =WndRootGameobject.transform.Find("Anchors").GetComponent<UIExtendServantChooseWndComponent>();
        if (_comp == null)
        {
            _comp =WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIExtendServantChooseWndComponent>();
        }
        AddSubPanel(_comp);
    }


    public void SetData(ServantInPlayerProperty servantInPlayerProperty)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        // Only stores the data and looks up the HeroStruct. List entries read heroStruct when they
        // draw, so this must be called before they are filled.
        heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
    }

}
