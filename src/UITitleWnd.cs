/*
 * Controller for the title window. On Open and Show it registers with the main bottom window,
 * passing a close callback and 1229; Close unregisters it. AddReference finds or adds the
 * UITitleWndComponent on "Anchors" and adds it as a sub-panel. The controller also holds
 * LastRewardTitleId, which rows read to show their tip dot and the component clears once that
 * title is viewed. TitleProperty looks up a title in the local player's title list.
 */
using UnityEngine;

public class UITitleWnd : ViewController
{
    /// <summary>
    /// 0 means no title is marked; rows compare their own ID against this value.
    /// </summary>
    public uint LastRewardTitleId = 0;

    private UITitleWndComponent _comp;
    public UITitleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName)
    {
        return;
    }

    public UITitleWndComponent Comp
    {
        get { return _comp; }
    }
    public override void Open()
    {
        base.Open();
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(_OnCloseCallBack), 1229, null);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(_OnCloseCallBack), 1229, null);

        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);

        base.Close();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        _comp.DeleteEventListener();
    }

    public override void Back()
    {
        base.Back();
    }

    /// <summary>
    /// The bottom window's close callback is routed to the component's back handler, which calls
    /// Back on this controller's parent.
    /// </summary>
    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();

        // Reuses a component already on the prefab; otherwise one is added at runtime.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITitleWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITitleWndComponent>();
        }

        AddSubPanel(_comp);
    }

    

    /**
     * 获取某头衔的数据
     */
    public ReceiveDataPlayerTitleProperty TitleProperty(uint titleId)
    {
        ViStreamUInt32 titleIdStream = new ViStreamUInt32(titleId);
        ReceiveDataPlayerTitleProperty titleProperty;
        // TryGetValue leaves titleProperty null when the player has no entry, so every caller
        // null-checks the result.
        Player.LocalPlayer.Property.PlayerTitleList.TryGetValue(titleIdStream, out titleProperty);

        return titleProperty;
    }
}
