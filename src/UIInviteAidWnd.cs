/// <summary>
/// Window for asking a friend to help in an activity space. SelectFriend is the chosen helper; its
/// PlayerID is 0 while none is chosen.
/// </summary>
public class UIInviteAidWnd : ViewController
{
    private UIInviteAidWndComponent _comp;
    private uint _spaceID;
    private uint _heroID;

    public FriendRelationProperty SelectFriend = new FriendRelationProperty();

    public UIInviteAidWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIInviteAidWndComponent Comp
    {
        get { return _comp; }
    }

    public uint SpaceID
    {
        get { return _spaceID; }
    }

    public uint HeroID
    {
        get { return _heroID; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIInviteAidWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIInviteAidWndComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Starts a new invitation for the space; heroID is the activity hero (0 when there is none).
    /// Any helper chosen before is dropped.
    /// </summary>
    public void SetData(uint spaceID, uint heroID)
    {
        _spaceID = spaceID;
        _heroID = heroID;
        SelectFriend = new FriendRelationProperty();
    }
}
