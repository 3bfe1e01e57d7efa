using UnityEngine;

/// <summary>
/// Chat window controller. Besides opening UIChatComponent it keeps what outlives the window:
/// whether unread messages wait (HasTips), the last private chat partner and the time of the last
/// world message, for the send rate limit.
/// </summary>
public class UIChatWnd : ViewController
{
    private UIChatComponent _hudComp;

    public bool HasTips = false;

    private bool _hasLastPrivatePersonData = false;
    private ulong _lastPrivatePersonId = 0;
    private string _lastPrivatePersonName = string.Empty;
    private float _lastWordMsgTime = float.MinValue;

    public UIChatWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIChatComponent HudComp
    {
        get { return _hudComp; }
    }

    public bool HasLastPrivatePersonData
    {
        get { return _hasLastPrivatePersonData; }
    }

    public ulong LastPrivatePersonId
    {
        get { return _lastPrivatePersonId; }
    }

    public string LastPrivatePersonName
    {
        get { return _lastPrivatePersonName; }
    }

    /// <summary>
    /// True when at least ChatWordCDTime seconds passed since the last message let through; a true
    /// answer starts the next wait, so ask only right before sending.
    /// </summary>
    public bool SendWordMsgRateLimit
    {
        get
        {
            float now = Time.realtimeSinceStartup;
            if (now - _lastWordMsgTime < ConstValue.ChatWordCDTime.Value)
            {
                return false;
            }
            _lastWordMsgTime = now;
            return true;
        }
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIChatComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIChatComponent>();
        }

        AddSubPanel(_hudComp);
    }

    public void SetLastPrivateChatTarget(ulong id, string name)
    {
        _hasLastPrivatePersonData = true;
        _lastPrivatePersonId = id;
        _lastPrivatePersonName = name;
    }
}
