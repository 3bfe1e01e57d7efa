/// <summary>
/// Strengthening window of one mind power book.
/// </summary>
public class UIMindPowerStrengthWnd : ViewController
{
    /// <summary>
    /// Stores the template ID passed to SetData and exposes it read-only; it stays 0 until SetData
    /// is called, and SetData does not refresh the window.
    /// </summary>
    private uint _mentalBookTemplateID;

    public UIMindPowerStrengthWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public uint MentalBookTemplateID
    {
        get { return _mentalBookTemplateID; }
    }

    public void SetData(uint mentalBookTemplateID)
    {
        _mentalBookTemplateID = mentalBookTemplateID;
    }
}
