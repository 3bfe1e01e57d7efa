/// <summary>
/// Window bound to the WND_ROOT module id, with no overridden callbacks.
/// </summary>
public class cWndRoot : iWndInterface
{
    public cWndRoot()
        : base(WndModuleDefine.WNDMODULE.WND_ROOT)
    {

    }
}
