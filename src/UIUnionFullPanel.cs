using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List part of the union window for a member of a union: the member list, the join requests and
/// the invitations, shown in its scroll panel (DragPanel) with rows of UIUnionMemberListItemComponent
/// or UIUnionRequestListItemComponent. ManageDialog is the member management pop-up the member rows
/// open; memberInfoPanel shows the details of a member asked for.
/// </summary>
public class UIUnionFullPanel : MonoBehaviour
{
    public UIDragPanelOptimise DragPanel;
    public GameObject ManageDialog;
    public FriendDetailPanelComponent memberInfoPanel;

    private List<PlayerFactionInvite> _inviteList = new List<PlayerFactionInvite>();

    public List<PlayerFactionInvite> InviteList
    {
        get { return _inviteList; }
    }

    public void RefreshUnionMemberList(List<FactionMemberProperty> members)
    {
        if (DragPanel != null)
        {
            DragPanel.Begin<FactionMemberProperty>(members, _OnRefreshMemberItem, 4, "Member");
        }
    }

    public void RefreshUnionApplyList(List<FactionApplyProperty> applies)
    {
        if (DragPanel != null)
        {
            DragPanel.Begin<FactionApplyProperty>(applies, _OnRefreshApplyItem, 4, "Apply");
        }
    }

    /// <summary>
    /// Keeps the invitations the player received; the panel has no rows of its own for them.
    /// </summary>
    public void RefreshUnionInviteList(List<PlayerFactionInvite> invites)
    {
        _inviteList = invites ?? new List<PlayerFactionInvite>();
    }

    /// <summary>
    /// Shows the details of a member (answer to the player data request a member row sends).
    /// </summary>
    public void ShowMemberDetailInfo(SimplePlayerProperty player)
    {
        if (memberInfoPanel == null)
        {
            return;
        }
        FriendRelationProperty relation = new FriendRelationProperty();
        relation.PlayerID = player.PlayerID;
        relation.PlayerName = player.PlayerName;
        relation.PlayerLevel = (uint)player.PlayerLevel;
        relation.FightPower = (uint)player.FightPower;
        relation.ServantTemplateID = player.HeroID;
        memberInfoPanel.gameObject.SetActive(true);
        memberInfoPanel.SetData(relation, true);
    }

    private void _OnRefreshMemberItem(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIUnionMemberListItemComponent item = go.GetComponent<UIUnionMemberListItemComponent>();
        if (item != null)
        {
            item.SetData((FactionMemberProperty)dataElement, index);
        }
    }

    private void _OnRefreshApplyItem(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIUnionRequestListItemComponent item = go.GetComponent<UIUnionRequestListItemComponent>();
        if (item != null)
        {
            item.SetData((FactionApplyProperty)dataElement);
        }
    }
}
