/*
 * Window controller hosting UIItemUseComponent: AddReference takes the component from the window
 * root's "Anchors" child, adding one if absent, and registers it as a sub panel. SetData forwards
 * item data to it.
 */
using UnityEngine;

public class UIItemUserWnd : ViewController
{
    private UIItemUseComponent _hudComp;
    public UIItemUserWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :  base(model,wndName, prefabName, -1)
    { }


    public UIItemUseComponent HudComp { get { return _hudComp; } }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemUseComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemUseComponent>();
        }
        AddSubPanel(_hudComp);
    }

    public void SetData(ReceiveDataItemProperty data)
    {
        // Before AddReference has run there is no component, and the data is dropped.
        if (_hudComp != null)
        {
            _hudComp.SetData(data);
        }
    }
}
