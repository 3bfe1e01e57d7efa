/*
 * Wraps the main-menu prefab as a view controller. AddReference takes the MainMenuComponent on the
 * root's "Anchors" child, adding one if it is missing, registers it as a sub-panel and exposes it
 * through HudComp.
 */
using UnityEngine;

public class MainMenuWnd : ViewController
{

    public MainMenuWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
      : base(model, wndName, prefabName)
    {
    }

    MainMenuComponent _hudComp;

    public MainMenuComponent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();

    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<MainMenuComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<MainMenuComponent>();
        }
        AddSubPanel(_hudComp);
    }
}
