/*
 * Window controller that exposes itself through a static Instance and passes touch and
 * level-change calls to its UITouchResponeseComponent. AddReference finds the component on
 * "Anchors", or adds one, and registers it as a sub-panel. Calls that arrive before that do
 * nothing.
 */
using UnityEngine;

public class UITouchResponseWnd : ViewController
{
    private static UITouchResponseWnd _instance = null;
    public static UITouchResponseWnd Instance
    {
        get
        {
            return _instance;
        }
    }

    public UITouchResponseWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName)
    {
        // Each construction replaces Instance; it stays null until the first construction.
        _instance = this;
        return;
    }

    private UITouchResponeseComponent _hudComp;

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITouchResponeseComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITouchResponeseComponent>();
        }

        AddSubPanel(_hudComp);
    }

    public void HandleTouchResponse(Vector2 pos)
    {
        // _hudComp is null until AddReference has run, so earlier touches are dropped.
        if (_hudComp != null)
        {
            _hudComp.RespondTouch(pos);
        }
    }


    public void HandleLevelChange(string levelname)
    {
        if (_hudComp != null)
        {
            _hudComp.ChangeLevel(levelname);
        }
    }

}
