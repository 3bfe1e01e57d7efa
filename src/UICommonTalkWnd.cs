/// <summary>
/// UICommonTalkWnd window controller.
/// </summary>
public class UICommonTalkWnd : ViewController
{
    public UICommonTalkWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
