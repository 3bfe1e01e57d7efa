/// <summary>
/// UIInviteAidWnd window controller.
/// </summary>
public class UIInviteAidWnd : ViewController
{
    public UIInviteAidWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
