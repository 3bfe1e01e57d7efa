/*
 * Window controller for the servant tip. It attaches a UIServantTipWndComponent to the window's
 * Anchors object when references are set up, and passes a template ID to it through SetData.
 */
using UnityEngine;

public class UIServantTipWnd : ViewController
{
    private UIServantTipWndComponent _comp;

    public UIServantTipWnd(WndModuleDefine.WNDMODULE model, string wndName,
                            string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIServantTipWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Uses the component on Anchors if there is one, and adds one otherwise, then registers it
        // as a sub panel so it is driven with the window.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantTipWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantTipWndComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Calls made before AddReference has set the component are silently dropped.
    /// </summary>
    public void SetData(int servantTemplateId)
    {
        if (_comp != null)
        {
            _comp.SetData(servantTemplateId);
        }
    }
}
