
/// <summary>
/// Front end for the fate tip popup. Each Show method first destroys and then activates its
/// resident window module, so a tip still on screen is removed before the new one starts. It then
/// passes its arguments to the FateTipComponent that AddReference found under the window root.
/// ShowEquip, ShowRole and ShowSuite do nothing when the text is empty, and ShowSkill does nothing
/// when the skill is null. The title, talent and bless variants always show. AddReference must have
/// run before any Show call, because every call goes through _comp.
/// </summary>
public class FateTipWnd : ViewController
{
    private FateTipComponent _comp;

    public FateTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.GetComponentInChildren<FateTipComponent>();
        AddSubPanel(_comp);
    }

    public void ShowEquip(string text, int equipID)
    {
        if (text.Length == 0)
            return;

        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        _comp.ShowEquip(text, equipID);
    }

    public void ShowRole(string text, int roleID)
    {
        if (text.Length == 0)
            return;

        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        _comp.ShowRole(text, roleID);
    }

    public void ShowSuite(string text, int equipID)
    {
        if (text.Length == 0)
            return;

        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);
        _comp.ShowSuite(text, equipID);
    }

    public void ShowSkill(SpellStruct3 openSkill)
    {
        if (openSkill == null)
        {
            return;
        }

        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        _comp.ShowSkill(openSkill);
    }

    public void ShowTelentLevelUp(TelentStruct telentStruct)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        _comp.ShowTelentLevelUp(telentStruct);
    }
    public void ShowTitle(TitleStruct titleStruct)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);

        _comp.ShowTitle(titleStruct);
    }

    public void ShowJudianBless()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(mWndModule);
        cWndManager.Instance.OutCallActiveResidentWnd(mWndModule);
        _comp.ShowJudianBless();
    }
}
