/// <summary>
/// Battle target window controller.
/// </summary>
public class UIBattleTargetWnd : ViewController
{
    private UIBattleTargetComp _comp;

    public UIBattleTargetWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIBattleTargetComp Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// Reuses the component on the prefab's "Anchors" and adds one only when it is missing.
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleTargetComp>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleTargetComp>();
        }

        AddSubPanel(_comp);
    }
}
