/// <summary>
/// UIMindPowerPackageWnd window controller.
/// </summary>
public class UIMindPowerPackageWnd : ViewController
{
    public UIMindPowerPackageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
