/// <summary>
/// Package of mind power books for one servant, filtered to one book position.
/// </summary>
public class UIMindPowerPackageWnd : ViewController
{
    private ulong _servantID;
    private int _postionType;

    public UIMindPowerPackageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public ulong ServantID
    {
        get { return _servantID; }
    }

    public int PostionType
    {
        get { return _postionType; }
    }

    public void SetData(ulong servantID, int postionType)
    {
        _servantID = servantID;
        _postionType = postionType;
    }
}
