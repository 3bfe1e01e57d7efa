/*
 * Window controller for a UISKillTextComponent on its "Anchors" child. It passes skill text, fire
 * text, relation effect and scale requests straight to that component. AddReference binds or adds
 * the component and registers it as a sub-panel. Each pass-through method quietly does nothing
 * until that binding exists.
 */
using UnityEngine;
public class UISKillTextWnd : ViewController
{
    UISKillTextComponent _hudComp;
    public UISKillTextWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName) { }

    public UISKillTextComponent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // Close expects AddReference to have run, because _hudComp is used here without a null
        // check. The component is hidden before the base close runs.
        _hudComp.Hide();
        base.Close();
    }

    public override void Hide()
    {
        base.Hide();

    }

    public override void AddReference()
    {
        // The component comes from the prefab when it has one; otherwise one is added at runtime,
        // so either prefab setup works.
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISKillTextComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISKillTextComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void SetSkillText(string textString, Vector3 Pos)
    {
        if (_hudComp != null)
        {
            _hudComp.SetSkillText(textString,Pos);
        }
    }

    public void ShowFireText(int index, iCharacterControllerBaseInterface icharacter)
    {
        if (_hudComp != null)
        {
            _hudComp.ShowFireText(index,icharacter);
        }
    }

    public void ClearFireList()
    {
        if (_hudComp != null)
        {
            _hudComp.ClearFireList();
        }
    }

    public void ShowRalationEffect(Vector3 WorldPos,int Index)
    {
        if (_hudComp != null)
        {
            _hudComp.ShowRalationEffect(WorldPos,Index);
        }
    }

    public void SetScalefit(float scale)
    {
        if(_hudComp != null)
        {
            _hudComp.SetScalefit(scale);
        }
    }
}
