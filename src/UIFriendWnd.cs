
/// <summary>
/// Window controller for the friend screen. On open and show it registers with the main bottom bar,
/// and on close it unregisters. AddReference finds or creates a UIFriendWndComponent on the Anchors
/// child and adds it as a sub-panel. The bottom bar's close callback is routed to the component's
/// back-button handler, so closing from the bar follows the same path as the in-window back button.
/// Two checks scan the local player's friend relations for a Tili state of STATE_HAS_TO_GET, and
/// the component uses them to light a tab badge.
/// </summary>
public class UIFriendWnd : ViewController
{
    private UIFriendWndComponent _comp;

    public UIFriendWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {}

    public UIFriendWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
        // Open both registers with the bottom bar and requests a friend list refresh; Show only
        // re-registers, so the refresh request is sent once per Open, not on every Show.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,
            new UIDelegate.Dele(_OnCloseCallBack), 1243);

        PlayerCellInvoker.PlayerRequestRefreshFriendList(Player.LocalPlayer);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,
            new UIDelegate.Dele(_OnCloseCallBack), 1243);

        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back()
    {
        base.Back();

    }

    public override void AddReference()
    {
        // Reuses a component already on the prefab's Anchors child and adds one only if none is
        // found, so the prefab need not carry it.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFriendWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFriendWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public void _OnCloseCallBack()
    {
        // Passes null because _BackBtnOnClick never reads its GameObject argument.
        _comp._BackBtnOnClick(null);
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
    }

    public bool CheckGetAllTiLi()
    {
        // Returns false once today's received count has reached the cap, for example 5 received
        // with a cap of 5, without scanning any friends; otherwise it returns true at the first
        // relation whose TiliReceiveState is STATE_HAS_TO_GET.
        if (Player.LocalPlayer.Property.TodayTiliReceiveCount.Value >= ConstValue.FriendTiliReceiveMax.Value)
        {
            return false;
        }
			
        if ((int)Player.LocalPlayer.Property.TodayTiliReceiveCount < ConstValue.FriendTiliReceiveMax.Value)
        {
            foreach (var itm in Player.LocalPlayer.Property.FriendRelationPropertyList.Array)
            {
                FriendRelationProperty friend_relation = (FriendRelationProperty)itm.Value.Property;
                if (friend_relation.TiliReceiveState == (int)FriendTiliState.STATE_HAS_TO_GET)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool CheckSendAllTiLi()
    {
        // Sending has no daily cap check here: any relation whose TiliSendState equals
        // STATE_HAS_TO_GET yields true, and an empty relation list yields false.
        foreach (var itm in Player.LocalPlayer.Property.FriendRelationPropertyList.Array)
        {
            FriendRelationProperty friend_relation = (FriendRelationProperty)itm.Value.Property;
            if (friend_relation.TiliSendState == (int)FriendTiliState.STATE_HAS_TO_GET)
            {
                return true;
            }
        }

        return false;
    }

    public void _SwitchToSupportPage()
    {
        // Does nothing until AddReference has created the component.
        if (_comp != null)
        {
            _comp._SwitchToSupportPage();
        }
    }
}
