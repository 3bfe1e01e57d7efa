/*
 * Controller for the tower battle start tip window. AddReference finds the
 * UITowerBattleStartTipWndComponent on "Anchors", or adds one, and registers it as a sub-panel.
 * playTowerBattleStart passes the request to that component.
 */
using UnityEngine;

public class UITowerBattleStartTipWnd : ViewController
{
    private UITowerBattleStartTipWndComponent _comp;
    public UITowerBattleStartTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName, -1)
    {
    }

    public UITowerBattleStartTipWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerBattleStartTipWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerBattleStartTipWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public void playTowerBattleStart()
    {
        if (_comp != null)
        {
            // Does nothing until AddReference has created _comp.
            _comp.playTowerBattleStart();
        }
    }
}
