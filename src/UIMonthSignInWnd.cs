/// <summary>
/// UIMonthSignInWnd window controller.
/// </summary>
public class UIMonthSignInWnd : ViewController
{
    public UIMonthSignInWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
