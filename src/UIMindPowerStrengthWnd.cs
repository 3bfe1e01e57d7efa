/// <summary>
/// UIMindPowerStrengthWnd window controller.
/// </summary>
public class UIMindPowerStrengthWnd : ViewController
{
    public UIMindPowerStrengthWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
