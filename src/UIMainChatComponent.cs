using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chat corner of the main and lobby windows: the newest chat line on "ChatLabel", the chat,
/// mail and friend buttons ("ChatBtn", "MailBtn", "HaoYouBtn") with their "Tip" marks. A click on
/// the chat button or the line opens the chat window, the others their windows.
/// </summary>
public class UIMainChatComponent : MonoBehaviour
{
    private UILabel _chatLabel;

    public void init()
    {
        Transform label = transform.Find("ChatLabel");
        _chatLabel = label != null ? label.GetComponent<UILabel>() : null;
    }

    public void AddEventListener()
    {
        _SetClick("ChatBtn", _ChatOnClick);
        _SetClick("ChatLabel", _ChatOnClick);
        _SetClick("MailBtn", _MailOnClick);
        _SetClick("HaoYouBtn", _HaoYouOnClick);
        UIChatDataManager.Instance.OnChanged += _OnChatChanged;
        // Lines that came while the window was hidden (the chat window open over it) were not heard:
        // the corner shows the newest one when the window shows again.
        List<UIChatData> newest = new List<UIChatData>();
        UIChatDataManager.Instance.GetLastWords(1, ref newest);
        if (newest.Count > 0)
        {
            _OnChatChanged(newest[0]);
        }
    }

    public void RemoveEventListener()
    {
        UIChatDataManager.Instance.OnChanged -= _OnChatChanged;
    }

    public void UpdateChatTipView()
    {
        _SetTip("ChatBtn", AllWndInstance.Instance.ChatWndInstance.HasTips);
    }

    public void updateMailTipView()
    {
        _SetTip("MailBtn", UIMailDataManager.Instance.IsHaveDataNotRead());
    }

    public void updateHaoYouTipView()
    {
        _SetTip("HaoYouBtn", AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi());
    }

    private void _OnChatChanged(UIChatData data)
    {
        if (_chatLabel != null && data != null)
        {
            _chatLabel.text = data.Speaker + ": " + data.Content;
        }
        UpdateChatTipView();
    }

    private void _ChatOnClick(GameObject go)
    {
        _Open(WndModuleDefine.WNDMODULE.WND_CHAT);
    }

    private void _MailOnClick(GameObject go)
    {
        _Open(WndModuleDefine.WNDMODULE.WND_MailWnd);
    }

    private void _HaoYouOnClick(GameObject go)
    {
        _Open(WndModuleDefine.WNDMODULE.WND_Friend);
    }

    /// <summary>
    /// Opens the window as a child of the main window, or of the lobby window in the lobby.
    /// </summary>
    private void _Open(WndModuleDefine.WNDMODULE module)
    {
        ViewController owner = GameWorld.Instance.IsJiangHuSpace()
            ? AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN)
            : AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MAIN);
        if (owner != null)
        {
            owner.SwitchToChild(module);
        }
    }

    private void _SetClick(string path, UIEventListener.VoidDelegate onClick)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            UIEventListener.Get(trans.gameObject).onClick = onClick;
        }
    }

    private void _SetTip(string path, bool show)
    {
        Transform tip = transform.Find(path + "/Tip");
        if (tip != null)
        {
            tip.gameObject.SetActive(show);
        }
    }
}
