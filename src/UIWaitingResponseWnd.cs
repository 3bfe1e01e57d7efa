/*
 * Controller for the waiting-for-response window, driven through static helpers. OpenResponseWnd
 * activates the resident window only when it is not open, then forwards the loading flag,
 * auto-close delay and label text to the panel. CloseResponseWnd destroys the resident window; the
 * panel also calls it when its timer runs out.
 */
using System;
using UnityEngine;

public class UIWaitingResponseWnd : ViewController
{
    private UIWaitingResponseWndComponent _comp = null;

    public UIWaitingResponseWndComponent Comp
    {
        get { return _comp; }
    }

    public UIWaitingResponseWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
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

        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWaitingResponseWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWaitingResponseWndComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// An AutoCloseTime of 0 leaves the window open until CloseResponseWnd is called.
    /// </summary>
    public static void OpenResponseWnd(float AutoCloseTime = 0, bool showLoading = false, String labelContent = "")
    {
        if (!AllWndInstance.Instance.UIWaitingResponseWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RESPONSE);
        }
        // The argument order differs from OpenResponseWnd: SetData takes showLoading first.
        AllWndInstance.Instance.UIWaitingResponseWndInstance.SetData(showLoading, AutoCloseTime, labelContent);
    }

    public static void CloseResponseWnd()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RESPONSE);
    }

    public void SetData(bool showLoading, float AutoCloseTime = 0, String labelContent = "")
    {
        if (_comp != null)
        {
            _comp.SetData(showLoading, AutoCloseTime, labelContent);
        }
    }
}
