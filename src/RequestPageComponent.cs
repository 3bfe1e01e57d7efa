/*
 * Friend-request page. Each Show copies the local player's pending friend applications into a
 * list, sorts it and shows it through a drag panel. Its rows are filled in request mode, with
 * accept and decline buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class RequestPageComponent : BaseSubPanelComp
{
	public UIDragPanelOptimise _dragPanel;
	private List<FriendApplyProperty> propertyList = new List<FriendApplyProperty> ();
	private int mMaxTabNum = 3;
	
	public override void AddReference ()
	{
		base.AddReference ();
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
	}
	
	public override void Show ()
	{
		base.Show ();
		SetFriendList ();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}
	public void SetFriendList ()
	{
		propertyList.Clear ();
		foreach (var item in Player.LocalPlayer.Property.FriendApplyPropertyList.Array) {
			FriendApplyProperty data = (FriendApplyProperty)item.Value.Property;
			propertyList.Add (data);
		}
		
		propertyList.Sort (SortNum);
		RefreshView ();
	}
	/// <summary>
	/// Level outweighs sender ID (100 against 10). A higher PlayerLevel sorts first, and only equal
	/// levels fall back to the larger SendPlayerID. Equal in both returns 0.
	/// </summary>
	private int SortNum (FriendApplyProperty a, FriendApplyProperty b)
	{
		int scoreA = (a.PlayerLevel > b.PlayerLevel ? 100 : 0)
		+ (a.SendPlayerID > b.SendPlayerID ? 10 : 0);
		
		int scoreB = (b.PlayerLevel > a.PlayerLevel ? 100 : 0)
		+ (b.SendPlayerID > a.SendPlayerID ? 10 : 0);
		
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
		_dragPanel.Begin<FriendApplyProperty> (propertyList, OnRefreshCallBack, mMaxTabNum);
	}
	
	/// <summary>
	/// A row GameObject gets the item component and its init once; reused rows are only refilled.
	/// </summary>
	protected void OnRefreshCallBack (UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		FriendApplyProperty data = (FriendApplyProperty)dataElement;
		UIFriendItemComponent comp = go.GetComponent<UIFriendItemComponent> ();
		if (comp == null) {
			comp = go.AddComponent<UIFriendItemComponent> ();
			comp.init ();
		}
		comp.SetRequestData (data);
	}
}
