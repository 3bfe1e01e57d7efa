/// <summary>
/// BOSS出场界面
/// </summary>
public class UIBossAppearWnd : ViewController
{
    UIBossAppearComponentN _hudComp;

    public UIBossAppearWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIBossAppearComponentN HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // Hides the boss sub panel before the window itself closes.
        _hudComp.Hide();
        base.Close();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        // Reuses a UIBossAppearComponentN already on the Anchors child and adds one only when none
        // exists, so repeated calls don't stack components. The result is then registered as a sub
        // panel.
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBossAppearComponentN>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBossAppearComponentN>();
        }
        AddSubPanel(_hudComp);
    }

    public void BossWarning()
    {
        // Does nothing until AddReference has found or created the component.
        if (_hudComp != null)
            _hudComp.BossAppear();

    }
}
