/*
 * Wraps a monster-tip HUD panel in a window controller. AddReference binds the panel found under
 * the window's Anchors child, and the other methods forward show, hide and add-tip calls to it.
 * Each forwarding method does nothing while the panel is unbound.
 */
using UnityEngine;

public class UIBattleMonsterTipWnd : ViewController
{
    private UIMonsterTipComponent _hudComp;

    public UIMonsterTipComponent Comp
    {
        get
        {
            return _hudComp;
        }
    }

    public UIBattleMonsterTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    /// <summary>
    /// Reuses the UIMonsterTipComponent already on Anchors or attaches a new one, then registers it
    /// as a sub panel. Comp stays null until this runs.
    /// </summary>
    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMonsterTipComponent>();
        if (null == _hudComp)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMonsterTipComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void ShowTips()
    {
        if (null != _hudComp)
        {
            _hudComp.Show();
        }
    }

    public void HidTips()
    {
        if (null != _hudComp)
        {
            _hudComp.Hide();
        }
    }

    /// <summary>
    /// The world position is first converted into NGUI screen space, then into ViVector3 for the
    /// overload below.
    /// </summary>
    public void AddMonstersTip(ulong id, Vector3 postion)
    {
        Vector3 pos = cWndManager.CalcWorldPositionToNGUI(postion);
        ViVector3 p = MathConvert.Convert(pos);
        AddMonstersTip(id, p);
    }

    public void AddMonstersTip(ulong id, ViVector3 pos)
    {
        if (null != _hudComp)
        {
            _hudComp.AddMonstersTip(id, pos);
        }
    }

    public void RemoveMonostersTip(ulong id)
    {
        if (null != _hudComp)
        {
        }
    }
    public void HideTips()
    {
        if (_hudComp != null)
        {
            _hudComp.Hide();
        }
    }
}
