/// <summary>
/// UIReviveWnd window controller.
/// </summary>
public class UIReviveWnd : ViewController
{
    public UIReviveWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
