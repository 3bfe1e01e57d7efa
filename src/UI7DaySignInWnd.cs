/// <summary>
/// UI7DaySignInWnd window controller.
/// </summary>
public class UI7DaySignInWnd : ViewController
{
    public UI7DaySignInWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
