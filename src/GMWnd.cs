/*
 * Wraps a GM component found under the window's Anchors node and forwards actions to it.
 * SwicthState works like a toggle: while the GM window is closed it opens the resident window, and
 * while it is open it sends the current GM input.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// GM窗体
/// </summary>
public class GMWnd : ViewController
{
    public GMWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public static bool _GMTest = false;//是否gm窗口

    private GMComponent _gmComp = null;
    public GMComponent GMComp { get { return _gmComp; } }

    #region virtual function
    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        base.Hide();
    }

    #endregion


    public override void AddReference()
    {
        // If the Anchors node carries no GMComponent, one is added, so _gmComp is set once
        // AddReference has run. The null checks below cover calls made before that.
        _gmComp = WndRootGameobject.transform.Find("Anchors").GetComponent<GMComponent>();
        if (_gmComp == null)
        {
            _gmComp =  WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<GMComponent>();
        }

        this.AddSubPanel(_gmComp);
    }

    /// <summary>
    /// 发送GM。
    /// </summary>
    private void SendGM()
    {
        if (null != _gmComp)
        {
            _gmComp.SendGM();
        }
    }

    /// <summary>
    /// 显示上次的GM
    /// </summary>
    public void ShowLastGM()
    {
        if (null != _gmComp)
        {
            _gmComp.ShowLastGM();
        }
    }

    public void SwicthState()
    {
        // The open state comes from the GM window instance held by AllWndInstance, not from this
        // object's fields.
        if (!AllWndInstance.Instance.GMWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GM);
        }
        else
        {
            SendGM();
        }
    }
}
