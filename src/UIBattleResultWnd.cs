/// <summary>
/// Battle result window controller.
/// </summary>
public class UIBattleResultWnd : ViewController
{
    private UIBattleResultWndComponent _comp;

    public UIBattleResultWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIBattleResultWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleResultWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleResultWndComponent>();
        }

        AddSubPanel(_comp);
    }
}
