/// <summary>
/// UISettleAccountWnd window controller.
/// </summary>
public class UISettleAccountWnd : ViewController
{
    public UISettleAccountWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
