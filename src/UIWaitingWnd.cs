/*
 * Keeps a list of pending wait IDs and controls the waiting popup. Network function IDs below
 * CUSTOMIDSTART are added on send and removed on receive. The custom EWAITINGTYPE values, from
 * 2000 up, are added and removed through the HandleWaiting methods. HandleACKClear drops every
 * network ID and deactivates the waiting window only once no IDs remain. The popup text and close
 * handling are passed through to UIWaitingComponent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWaitingWnd : ViewController
{
    /// <summary>
    /// Set by the constructor, so it refers to the most recently constructed window.
    /// </summary>
    static private UIWaitingWnd _instance;

    private UIDelegate.Dele _closeDele;
    private UIWaitingComponent _comp;

    /// <summary>
    /// Duplicates are kept, and each removal takes out one occurrence, so an ID added twice needs
    /// two removals.
    /// </summary>
    List<ushort> waitingmsgs = new List<ushort>();
    // 自定义协议起始ID
    const int CUSTOMIDSTART = 2000;

    public enum EWAITINGTYPE
    {
        // 等待登陆
        E_WAITING_LOGIN = 2000,
        // 等待进入战场
        E_WAITING_ENTERBATTLE,
        // 等带重连
        E_WAITING_RECONNECT,
    }

    static public UIWaitingWnd Instance
    {
        get { return _instance; }
    }

    public UIWaitingWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        _instance = this;
    }

    // 收到发送请求
    public void HandleACKSendFunc(ushort funcid)
    {
        AddWaiting(funcid);
    }

    // 收到接收请求
    public void HandleACKRecieveFunc(ushort funcid)
    {
        RemoveWaiting(funcid);
    }

    // 收到清除请求
    public void HandleACKClear()
    {
        // 将收到的消息更新到等待队列，清除等待窗口，所有非自定义包等待消息。
        for (int i = waitingmsgs.Count - 1; i >= 0; i--)
        {
            // Walking backwards keeps RemoveAt from skipping the entry after a removed one; for
            // example, [15, 2001, 40] becomes [2001], so the window is not deactivated.
            ushort msgid = waitingmsgs[i];
            if (msgid < CUSTOMIDSTART)
            {
                waitingmsgs.RemoveAt(i);
            }
        }

        if (waitingmsgs.Count == 0)
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Waiting);
        }
    }

    // 自定义收到注册等待请求
    public void HandleWaitingRequest(EWAITINGTYPE type)
    {
        // The enum values 2000, 2001 and 2002 are cast to ushort, so they share the list with
        // network IDs but survive HandleACKClear.
        AddWaiting((ushort)type);
    }

    // 自定义收到清除等待请求
    public void HandleWaitingRespond(EWAITINGTYPE type)
    {
        RemoveWaiting((ushort)type);
    }

    // 增加超时等待
    void AddWaiting(ushort type)
    {
        waitingmsgs.Add(type);
    }

    // 移除超时等待
    void RemoveWaiting(ushort type)
    {
        waitingmsgs.Remove(type);
    }

    #region 重载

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
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWaitingComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWaitingComponent>();
        }
        AddSubPanel(_comp);
    }

    public void ShowMessage(String title, String content)
    {
        _closeDele = null;

        _comp.SetContent(content);
        _comp.SetTitle(title);
    }

    public void ShowMessageWithColor(String title, String content, String color)
    {
        _closeDele = null;

        _comp.SetContent(content, color);
        _comp.SetTitle(title);
    }

    public void ShowMessage(String title, String content, UIDelegate.Dele CloseDele)
    {
        _closeDele = CloseDele;

        ShowMessage(title, content);
        // Hands CloseDele to the panel, replacing the OnClose handler that AddEventListener
        // installed.
        _comp.SetDelegate(CloseDele);


    }

    // 显示带确定的消息框
    public void ShowMessage(String title, String content, UIDelegate.Dele CloseDele, String color)
    {
        _closeDele = CloseDele;

        ShowMessageWithColor(title, content, color);
        _comp.SetDelegate(CloseDele);
    }

    public override void AddEventListener()
    {
        // The panel's OnClose, which its 20-second timeout also calls, runs _CloseBtnOnClick
        // unless a ShowMessage overload later replaces it.
        _comp.OnClose = _CloseBtnOnClick;
    }

    public override void DeleteEventListener()
    {

    }

    private float _GetResourceNessary()
    {
        return ResourceManager.Progress.Perc;
    }

    private void _CloseBtnOnClick()
    {
        // When a close delegate is stored, it runs instead of deactivating the touch-notice
        // window.
        if (_closeDele != null)
        {
            _closeDele();
        }
        else
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        }
    }

    #endregion
}
