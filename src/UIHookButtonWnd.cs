/// <summary>
/// UIHookButtonWnd window controller.
/// </summary>
public class UIHookButtonWnd : ViewController
{
    public UIHookButtonWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
