/*
 * Controller for the reconnect waiting window, opened and closed through static helpers on the
 * AllWndInstance instance. OpenReconnectWnd activates the resident window only if it is not
 * already open, then passes the description text on to the bound panel. CloseReconnectWnd destroys
 * the resident window.
 */
using System;
using UnityEngine;

public class UIWaitingReconnectWnd : ViewController
{
    private UIWaitingReconnectWndComponent _comp = null;

    public UIWaitingReconnectWndComponent Comp
    {
        get { return _comp; }
    }

    public UIWaitingReconnectWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();

    }

    public override void AddReference()
    {
        base.AddReference();

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWaitingReconnectWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWaitingReconnectWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public static void OpenReconnectWnd(String desc)
    {
        if (!AllWndInstance.Instance.UIWaitingReconnectWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RECONNECT);
        }
        AllWndInstance.Instance.UIWaitingReconnectWndInstance.SetData(desc);
    }

    public static void CloseReconnectWnd()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RECONNECT);
    }

    public void SetData(String desc)
    {
        // Does nothing until AddReference has bound _comp, so text sent before that is dropped.
        if (_comp != null)
        {
            _comp.SetData(desc);
        }
    }
}
