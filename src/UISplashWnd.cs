/// <summary>
/// UISplashWnd window controller.
/// </summary>
public class UISplashWnd : ViewController
{
    public UISplashWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
