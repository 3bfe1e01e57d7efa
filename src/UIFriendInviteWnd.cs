/// <summary>
/// 　好友邀请窗口
/// </summary>
public class UIFriendInviteWnd : ViewController
{
    /// <summary>
    /// Created in AddReference; null until then.
    /// </summary>
    private UIFriendInviteComponent _comp;

    public UIFriendInviteWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public UIFriendInviteComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();     
    }

    public override void Close()
    {
        base.Close();
    }

	public override void Back()
    {
        base.Back();       
    }

	/// <summary>
	/// Creates the component on the window and registers it with AddSubPanel.
	/// </summary>
	public override void AddReference()
    {
        base.AddReference();
        _comp = AddComp<UIFriendInviteComponent>();
        AddSubPanel(_comp);
    }

	/// <summary>
	/// Forwards to the component; before AddReference has run, the call does nothing.
	/// </summary>
	public void SetData(FriendRelationProperty data)
    {
        if (_comp != null)
        {
            _comp.SetData(data);
        }
    }
}
