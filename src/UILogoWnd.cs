/// <summary>
/// UILogoWnd window controller.
/// </summary>
public class UILogoWnd : ViewController
{
    public UILogoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
