/*
 * Window controller for the main HUD. AddReference takes the HudWndComponent on the "Anchors"
 * child, adding one when missing, and registers it as a sub-panel; SetExp forwards to it once
 * found.
 */
using UnityEngine;

public class HudWnd : ViewController
{
    public HudWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }
    private HudWndComponent _hudComp = null;

    public HudWndComponent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {   
        base.Open();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<HudWndComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<HudWndComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void SetCoin(long data)
    {

    }

    /// <summary>
    /// Does nothing until AddReference has set _hudComp.
    /// </summary>
    public void SetExp()
    {
        if (_hudComp != null)
        {
            _hudComp.SetExp();
        }
    }

    public void SetLevel(long data)
    {
    }
}
