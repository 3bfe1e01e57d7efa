/*
 * Recommended-friends page. It asks the server for recommendations when it holds none and keeps
 * the list it is given, sorted by SortNum. It shows that list through a drag panel whose rows are
 * filled in recommendation mode. It also handles the replies to add-friend and search requests:
 * add results and empty searches get a touch notice, and search results go to the search panel's
 * result component.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntroducePageComponent : BaseSubPanelComp
{
	public UIDragPanelOptimise _dragPanel;
	public GameObject SeachFriendBtn;
	public GameObject ChangeFriendBtn;
	public UISeachFriendComponent SeachPanelComp;
	/// <summary>
	/// When a row's invite button is clicked, the invited player is removed from this list directly
	/// and RefreshView is called again.
	/// </summary>
	public List<FriendRelationProperty> propertyList = new List<FriendRelationProperty> ();
	private int mMaxTabNum = 3;
	
	public override void AddReference ()
	{
		base.AddReference ();
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get(this.SeachFriendBtn).onClick = this._SeachFriendBtnOnClick;
		UIEventListener.Get(this.ChangeFriendBtn).onClick = this._ChangeFriendBtnOnClick;
		// Sets the list panel's depth to 31.
		this.transform.Find("IntroduceListPanel").GetComponent<UIPanel>().depth = 10*3+1;
	}
	
	public override void Show ()
	{
		base.Show ();
		// Recommendations are requested only while the list is empty, so reopening the page shows
		// the earlier list. The change button always requests again.
		if (propertyList.Count < 1) {
			PlayerCellInvoker.PlayerRequestRecommandFriend (Player.LocalPlayer);
		}
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}
	
	public void SetFriendList (List<FriendRelationProperty> klist)
	{
		// Elements are copied into this page's own list, so sorting it and later removals leave
		// the caller's list unchanged.
		propertyList.Clear ();
		for (int i = 0; i < klist.Count; i++) {
			propertyList.Add (klist[i]);
		}
		propertyList.Sort (SortNum);
		RefreshView ();
	}
	
	/// <summary>
	/// Same order as the friend page: newer LastLoginTime first, then higher level, and ties return
	/// 0.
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

	public void OnResponeAddFriend (bool IsSuccessful)
	{
		string content;
		if (IsSuccessful) {
			content = ViSealedDB<UITextStruct>.GetData(1484).Name;
		} else {
			content = ViSealedDB<UITextStruct>.GetData(1485).Name;
		}
		// The notice window is activated before ShowMessage, and _ClosePopDele deactivates it when
		// the notice closes.
		cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage (content, content, _ClosePopDele);
	}
	public void OnResponeSeachFriend (List<FindFriendProperty> klist)
	{
		// An empty search shows text 108007, and the result panel is filled with the current
		// recommendations instead.
		if (klist.Count <= 0) {

			cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage (string.Empty, _GetTextName (108007));
			AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.SeachPanelComp.SeachResultComp.SetFriendList (propertyList);
		} else {
			AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.SeachPanelComp.SeachResultComp.SetFriendList (klist);
		}
	}
	
	void _ClosePopDele ()
	{
		cWndManager.Instance.OutCallDeactiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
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
		comp.SetIntroduceData (data);
	}
	
	public void _SeachFriendBtnOnClick (GameObject go)
	{
		this.SeachPanelComp.Show ();
	}
	public void _ChangeFriendBtnOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerRequestRecommandFriend (Player.LocalPlayer);
	}
}
