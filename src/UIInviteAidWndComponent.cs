using System.Collections.Generic;

/// <summary>
/// Panel of the invite-aid window: the friends that can be asked to help in a team fight, read
/// again from the player's friend list whenever the server says the team-fight data changed.
/// </summary>
public class UIInviteAidWndComponent : BaseWinPanel
{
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
