/// <summary>
/// 黑名单页面:
/// </summary>

using System.Collections.Generic;
using UnityEngine;

public class BlackListPageComponent : BaseSubPanelComp
{
    /// <summary>
    /// Recycling list view that renders propertyList; when it is unassigned, RefreshView returns
    /// without drawing anything.
    /// </summary>
    public UIDragPanelOptimise _dragPanel;
    public UILabel FriendCount;
    public UILabel GetBlackListCount;
    public FriendDetailPanelComponent friendDetailComp;

    /// <summary>
    /// Display order handed to the drag panel; SetBlackList clears and refills it in place, so the
    /// panel keeps the same list instance.
    /// </summary>
    List<ChatBannedProperty> propertyList = new List<ChatBannedProperty>();
    int mMaxShowLinesNum = 3; //可视化个数,默认 3个
    /// <summary>
    /// A single handler instance, attached in Show so that every update to the banned list re-runs
    /// SetBlackList.
    /// </summary>
    ViCallback<ViStreamUInt64, ReceiveDataChatBannedProperty> _BlackListCallBack = new ViCallback<ViStreamUInt64, ReceiveDataChatBannedProperty>();

    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    
    public override void Show()
    {
        base.Show();
        InitView();
        // Attached after InitView, so the first fill does not wait for an update event.
        Player.LocalPlayer.Property.ChatBannedPropertyList.UpdateArrayCallbackList.Attach(_BlackListCallBack, _OnBlackListUpdateCallBack);
    }

    public override void Hide()
    {
        base.Hide();
        // Clears the whole callback lists on the shared ChatBannedPropertyList, which removes
        // every handler attached there, not only this page's.
        Player.LocalPlayer.Property.ChatBannedPropertyList.CallbackList.Clear();
        Player.LocalPlayer.Property.ChatBannedPropertyList.UpdateArrayCallbackList.Clear();
    }

    public void UpdateFriendNum()
    {
        // Shows the current friend count over the friend window's limit; for example, 12 friends
        // and a limit of 50 give "12/50".
        FriendCount.text = Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count.ToString() + '/' + AllWndInstance.Instance.FriendWndInstance.Comp.FriendCount;
    }

    public void InitView()
    {
        // Hides any open detail panel before rebuilding, so the page opens on the list alone.
        friendDetailComp.gameObject.SetActive(false);
        SetBlackList();
        UpdateFriendNum();
        GetBlackListCount.text = Player.LocalPlayer.Property.ChatBannedPropertyList.Array.Count.ToString();
    }

    void _OnBlackListUpdateCallBack(uint EventID, ViStreamUInt64 key, ReceiveDataChatBannedProperty rcvMBP)
    {
        // Ignores the event arguments and rebuilds the whole list from the current dictionary.
        SetBlackList();
    }


    public void SetBlackList()
    {
        propertyList.Clear();
        List<ChatBannedProperty> proList = new List<ChatBannedProperty>();
	    List<ChatBannedProperty> noLogInproList = new List<ChatBannedProperty>();
	    // Splits the entries into those whose LastLoginTime equals 1 and all others. The first
	    // group is shown ahead of the second, and each group is sorted with SortNum.
	    foreach (var pair in Player.LocalPlayer.Property.ChatBannedPropertyList.Array)
	    {
            ChatBannedProperty null_property = (ChatBannedProperty)pair.Value.Property;
            // Writes the dictionary key into the property object itself, so each stored property
            // carries its own PlayerID for the row view.
            null_property.PlayerID = (ulong)pair.Key;
            
            if (null_property.LastLoginTime == 1)    
            { 
                noLogInproList.Add(null_property);
                continue;
            }
		    proList.Add(null_property);
	    }
	    noLogInproList.Sort(this.SortNum);
	    proList.Sort(this.SortNum);
	    propertyList.AddRange(noLogInproList);
	    propertyList.AddRange(proList);

        RefreshView();
    }

    /// <summary>
    /// Static lookup; the id is wrapped in ViStreamUInt64 because that is the dictionary's key
    /// type.
    /// </summary>
    public static bool ContainInBlackList(ulong playerId)
    {
        return Player.LocalPlayer.Property.ChatBannedPropertyList.Array.ContainsKey(new ViStreamUInt64(playerId));
    }

	/// <summary>
	/// Sorts by LastLoginTime descending, and by PlayerLevel descending only on ties, since the 100
	/// weight outranks the 10. Example: a (time 500, level 10) vs b (time 400, level 30) gives Anum
	/// 100 and Bnum 10, so the result is -1 and a comes first. Equal time and level give 0, and
	/// List.Sort may leave such entries in any order.
	/// </summary>
	int SortNum(ChatBannedProperty a, ChatBannedProperty b)
	{
		int Anum = (a.LastLoginTime > b.LastLoginTime ? 100 : 0) + (a.PlayerLevel > b.PlayerLevel ? 10 : 0);
		int Bnum = (b.LastLoginTime > a.LastLoginTime ? 100 : 0) + (b.PlayerLevel > a.PlayerLevel ? 10 : 0);

		int result = 0;
		if (Anum > Bnum)
		{
			result = -1;
		}
		else if (Bnum > Anum)
		{
			result = 1;
		}
		return result;
	}

    public void RefreshView()
    {
        if (_dragPanel == null)
        {
            return;
        }

        _dragPanel.Begin(propertyList, OnRefreshCallBack, mMaxShowLinesNum);
    }

    /// <summary>
    /// Called by the drag panel for each visible row. Row GameObjects are reused, so
    /// UIFriendItemComponent is added and initialised only the first time; afterwards only its data
    /// is replaced.
    /// </summary>
    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)                                                
    {
        var item = (ChatBannedProperty)dataElement;
        UIFriendItemComponent friendItem = go.GetComponent<UIFriendItemComponent>();
        if (friendItem == null)
        {
            friendItem = go.AddComponent<UIFriendItemComponent>();
            friendItem.init();
        }
        friendItem.SetBlackListData(item);
    }

    /// <summary>
    /// 获得好友数量
    /// </summary>
    /// <returns></returns>
    public int GetFriendsCount()
    {
        return Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count;
    }

    /// <summary>
    /// Sends the request with fixed arguments 0 and 1; nothing on this page is updated here.
    /// </summary>
    public void _SendAllTiLiOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestSendFriendTili(Player.LocalPlayer, 0, 1);
    }

    public void _GetAllTiLiOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerReceiveFriendTili(Player.LocalPlayer, 0, 1);
    }
}
