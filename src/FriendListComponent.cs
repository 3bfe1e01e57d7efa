/*
 * Friend-list page of the friend window. Each Show hides the detail panel, rebuilds a sorted copy
 * of the local player's friend relations and hands it to a drag panel, which calls back once per
 * row. Online friends (LastLoginTime equal to 1) come first, then offline ones, and each group is
 * ordered by SortNum. The page also keeps the count labels and the send-all and get-all buttons in
 * step with the player's properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendListComponent : BaseSubPanelComp
{
	public UIDragPanelOptimise _dragPanel;
	public GameObject SendAllTiLiBtn;
	public GameObject GetAllTiLiBtn;
	public GameObject GetAllTiLiBtnForGray;
	public UILabel FriendCount;
	public UILabel GetTiLiCount;
	public FriendDetailPanelComponent friendDetailComp;
	private List<FriendRelationProperty> propertyList = new List<FriendRelationProperty>();
	private int mMaxTabNum = 3;
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get(this.SendAllTiLiBtn).onClick = this._SendAllTiLiOnClick;
		UIEventListener.Get(this.GetAllTiLiBtn).onClick = this._GetAllTiLiOnClick;
	}
	
	public override void Show ()
	{
		base.Show ();
		InitView ();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}
	
	public void UpdateFriendNum ()
	{
		// Shows the friend count over the cap held by the friend window: 12 friends and a cap of
		// 50 give "12/50".
		this.FriendCount.text = Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count.ToString () + "/" + AllWndInstance.Instance.FriendWndInstance.Comp.FriendCount;
	}

	public void UpdateReceiveTiliNum ()
	{
		this.GetTiLiCount.text = Player.LocalPlayer.Property.TodayTiliReceiveCount.Value + "/" + ConstValue.FriendTiliReceiveMax.Value;
		CheckSendAllTiLi ();
	}
	
	public void InitView ()
	{
		this.friendDetailComp.gameObject.SetActive (false);
		SetFriendList ();
		UpdateFriendNum ();
		this.GetTiLiCount.text = Player.LocalPlayer.Property.TodayTiliReceiveCount.Value + "/" + ConstValue.FriendTiliReceiveMax.Value;
		this.GetAllTiLiBtn.SetActive (AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi ());
		// The full and grayed get-all buttons come from the same check, so exactly one of them is
		// visible.
		this.GetAllTiLiBtnForGray.SetActive (!AllWndInstance.Instance.FriendWndInstance.CheckGetAllTiLi ());
	}
	
	public void SetFriendList ()
	{
		
		// The refresh request goes out first, but the list below is built from the friend
		// relations the local player holds at this moment.
		PlayerCellInvoker.PlayerRequestRefreshFriendList (Player.LocalPlayer);
		propertyList.Clear ();
		List<FriendRelationProperty> OfflineList = new List<FriendRelationProperty> ();
		List<FriendRelationProperty> OnlineList = new List<FriendRelationProperty> ();
		foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array) {
			FriendRelationProperty data = (FriendRelationProperty)item.Value.Property;
			// A LastLoginTime of exactly 1 is also what the row component shows as online; every
			// other value goes to the offline group.
			if (data.LastLoginTime == 1) {
				OnlineList.Add (data);
			} else {
				OfflineList.Add (data);
			}
		}
		// Sorting each group on its own and appending online before offline keeps every online
		// friend above every offline one, whatever their level.
		OnlineList.Sort (SortNum);
		OfflineList.Sort (SortNum);
		propertyList.AddRange (OnlineList);
		propertyList.AddRange (OfflineList);
		CheckSendAllTiLi ();
		RefreshView ();

	}
	void CheckSendAllTiLi ()
	{
		bool tempNeedSend = false;
		foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array) {
			// One friend with TiliSendState 0 is enough to show the send-all button. With no
			// friends the loop never runs and the button is hidden.
			if (((FriendRelationProperty)item.Value.Property).TiliSendState == 0) {
				tempNeedSend = true;
				break;
			}
		}
		this.SendAllTiLiBtn.SetActive (tempNeedSend);
	}
	
	/// <summary>
	/// Login time outweighs level (100 against 10). A newer but lower-level friend A scores 100
	/// against 10 and gets -1, so A sorts first. Equal login times fall back to the higher level,
	/// and full ties return 0. Inside the online group every login time is 1, so only level
	/// decides.
	/// </summary>
	private int SortNum (FriendRelationProperty a, FriendRelationProperty b)
	{
		int scoreA = (a.LastLoginTime > b.LastLoginTime ? 100 : 0)
		+ (a.PlayerLevel > b.PlayerLevel ? 10 : 0);
		
		int scoreB = (b.LastLoginTime > a.LastLoginTime ? 100 : 0)
		+ (b.PlayerLevel > a.PlayerLevel ? 10 : 0);
		
		int result = 0;
		if (scoreA > scoreB) {
			result = -1;
		} else if (scoreB > scoreA) {
			result = 1;
		}
		return result;
	}
	
	public void RefreshView ()
	{
		_dragPanel.Begin<FriendRelationProperty> (propertyList, OnRefreshCallBack, mMaxTabNum);
	}
	
	protected void OnRefreshCallBack (UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		FriendRelationProperty data = (FriendRelationProperty)dataElement;
		UIFriendItemComponent comp = go.GetComponent<UIFriendItemComponent> ();
		if (comp == null) {
			comp = go.AddComponent<UIFriendItemComponent> ();
			comp.init ();
		}
		comp.SetFriendData (data);
	}
	
	public int GetFriendsCount ()
	{
		return Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count;
	}
	
	public void _SendAllTiLiOnClick (GameObject go)
	{
		// The bulk request passes 0 and 1, while the per-row buttons pass the friend's ID and 0.
		PlayerCellInvoker.PlayerRequestSendFriendTili (Player.LocalPlayer, 0, 1);
	}
	public void _GetAllTiLiOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerReceiveFriendTili (Player.LocalPlayer, 0, 1);
		
	}
}
