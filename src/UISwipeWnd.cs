/// <summary>
/// UISwipeWnd window controller.
/// </summary>
public class UISwipeWnd : ViewController
{
    public UISwipeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
