using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel of the invite-aid window: the friends that can be asked to help in a team fight, read
/// again from the player's friend list whenever the server says the team-fight data changed; its
/// start button enters the activity space.
/// </summary>
public class UIInviteAidWndComponent : BaseWinPanel
{
    private GameObject _startBtn;
    public override void AddReference()
    {
        base.AddReference();
        _startBtn = transform.Find("StartBtn").gameObject;
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_startBtn).onClick = _StartBtnOnClick;
    }
    /// <summary>
    /// Enters the activity space with the chosen helper (none while SelectFriend.PlayerID is 0).
    /// </summary>
    private void _StartBtnOnClick(GameObject go)
    {
        UIInviteAidWnd wnd = AllWndInstance.Instance.InviteAidWndInstance;
        PlayerCellInvoker.EnterActivitySpace(Player.LocalPlayer, wnd.SpaceID, wnd.HeroID, wnd.SelectFriend.PlayerID);
    }
    private List<FriendRelationProperty> _friends = new List<FriendRelationProperty>();

    public List<FriendRelationProperty> Friends
    {
        get { return _friends; }
    }

    public override void Show()
    {
        base.Show();
        SetTeamFightData();
    }

    public void SetTeamFightData()
    {
        _friends.Clear();
        foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array)
        {
            FriendRelationProperty friend = (FriendRelationProperty)item.Value.Property;
            if (item.Value.Property != null)
            {
                _friends.Add(friend);
            }
        }
    }
}
