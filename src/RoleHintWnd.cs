/// <summary>
/// Window controller that only opens through its base class and looks up no widgets.
/// </summary>
public class RoleHintWnd : ViewController
{
    public RoleHintWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
    }
}
