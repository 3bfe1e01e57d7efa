/*
 * Window controller that finds, or attaches, UIHeroChooseComponent on the Anchors child and
 * registers it as a sub-panel. It forwards ShowWnd's callback to the component's init.
 * AddReference must run before ShowWnd and Close, which both use _hudComp.
 */
using UnityEngine;

public class UIHeroChooseWnd : ViewController
{
    private UIHeroChooseComponent _hudComp;
    public UIHeroChooseComponent HudComp
    {
        get { return _hudComp; }
    }

    public UIHeroChooseWnd(
        WndModuleDefine.WNDMODULE model,
        string wndName,
        string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }
    public override void Close()
    {
        _hudComp.Hide();
        base.Close();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIHeroChooseComponent>();
        if (_hudComp == null)
        {
            // Adds the component when the prefab lacks one, so _hudComp is set after this.
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIHeroChooseComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void ShowWnd(ChooseHeroCallback chooseCallback)
    {
        if (_hudComp != null)
        {
            _hudComp.init(chooseCallback);
        }
    }
}
