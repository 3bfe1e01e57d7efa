/// <summary>
/// UIActivityRewardWnd window controller.
/// </summary>
public class UIActivityRewardWnd : ViewController
{
    public UIActivityRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
