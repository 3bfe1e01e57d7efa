/// <summary>
/// Role board window controller: opens UIRoleBoardComponent and hands it the hero and the
/// sub-panel to show, also when they are set before the window is built.
/// </summary>
public class UIRoleBoardWnd : ViewController
{
    /// <summary>
    /// The hero ID and view type are kept on the window so they outlast the time before the
    /// component exists and the panel opens. SetViewType forwards at once when the component
    /// exists, SetData forwards only while the window is open, and SwitchSubPanel replays both once
    /// data has been given. Experience card results are forwarded only while open and are dropped
    /// otherwise.
    /// </summary>
    private UIRoleBoardComponent _comp;
    private RoleBoardCompoentType _viewType = RoleBoardCompoentType.COMP_Info;
    private ulong _id = 0;
    private bool _hasData = false;

    public UIRoleBoardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRoleBoardComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        // Reuses the component already on "Anchors", adding one if it is absent, then registers it
        // as a sub-panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRoleBoardComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRoleBoardComponent>();
        }

        AddSubPanel(_comp);
    }

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        // _hasData stops a window opened before SetData from pushing the default ID 0.
        if (_comp != null && _hasData)
        {
            _comp.SetViewType(_viewType);
            _comp.SetData(_id);
        }
    }

    public void SetViewType(RoleBoardCompoentType type)
    {
        _viewType = type;
        if (_comp != null)
        {
            _comp.SetViewType(type);
        }
    }

    public void SetData(ulong id)
    {
        _id = id;
        _hasData = true;
        if (_comp != null && IsOpen())
        {
            _comp.SetData(id);
        }
    }

    public void OnUseExpCard(uint uiLevel1, uint uiLevel2, uint uiExp1, uint uiExp2, uint uiItemID)
    {
        if (_comp != null && IsOpen())
        {
            _comp.OnUseExpCard(uiLevel1, uiLevel2, uiExp1, uiExp2, uiItemID);
        }
    }
}
