/// <summary>
/// UIWuDaoStageWnd window controller.
/// </summary>
public class UIWuDaoStageWnd : ViewController
{
    public UIWuDaoStageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
}
