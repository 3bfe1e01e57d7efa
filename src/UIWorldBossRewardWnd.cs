/// <summary>
/// Owns the world boss reward panel and tracks whether it is open: Open sets
/// IsWorldBossRewardWndOpen, and Back and Close clear it. AddReference finds or adds the panel
/// component under "Anchors" and registers it as a sub-panel. The two SetData overloads forward to
/// that component only once it exists.
/// </summary>
public class UIWorldBossRewardWnd : ViewController
{

    UIWorldBossRewardCompoment _comp;
    public bool IsWorldBossRewardWndOpen = false;

    public UIWorldBossRewardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
        IsWorldBossRewardWndOpen = false;
    }

    public UIWorldBossRewardCompoment Comp
    {
        get
        {
            return _comp;
        }
    }

    //开启
    public override void Open()
    {
        IsWorldBossRewardWndOpen = true;
        base.Open();
    }

    //返回
    public override void Back()
    {
        IsWorldBossRewardWndOpen = false;
        base.Back();
    }

    //关闭
    public override void Close()
    {
        IsWorldBossRewardWndOpen = false;
        base.Close();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public override void AddReference()
    {
        // If the prefab carries no component on "Anchors", one is added, so Comp is non-null after
        // AddReference.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWorldBossRewardCompoment>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWorldBossRewardCompoment>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(int titlelId, int startId, int endId)
    {
        if (_comp != null)
        {
            _comp.SetData(titlelId, startId, endId);
        }
    }

    public void SetData(int titleID, int contentID)
    {
        if (_comp != null)
        {
            _comp.SetData(titleID, contentID);
        }
    }
}
