/*
 * Row behaviour shared by the friend, recommendation, request, search and blacklist lists. init
 * must run once first, because it finds every child label and button by path; the friend,
 * recommendation and request pages call it right after adding the component. Each Set...Data
 * method stores the row's player as a FriendRelationProperty, building one from an apply, search
 * or blacklist record when needed. It then rewires the clicks, toggles the controls for that mode
 * and calls initView for the shared labels and head icon. Click handlers send requests through
 * PlayerCellInvoker keyed on the stored PlayerID, or open alert and notice windows.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIFriendItemComponent:MonoBehaviour
{
	UILabel LevelLabel;
	UILabel VIPLevelLabel;
	UILabel NameLabel;
	UILabel FriendlyTextLabel;
	UILabel FriendlyCountLabel;
	UILabel PowerCountLabel;
	GameObject ItemContainer;
	GameObject SendTILIBtn;
	GameObject SendTILIBtnForGray;
	GameObject GetTILIBtn;
	GameObject GetTILIBtnForGray;
	GameObject InviteBtn;
	GameObject AgreeBtn;
	GameObject DeclineBtn;
	GameObject HeadContainer;
	GameObject Online;
	GameObject Offline;
	GameObject SendTILIDisable;
	GameObject InviteBtn_Seach;
	GameObject RemoveBlackListBtn;
	/// <summary>
	/// Every click handler reads PlayerID from this field, so one of the Set...Data methods must
	/// set it before any click.
	/// </summary>
	public FriendRelationProperty data;
	
	public void init ()
	{
		LevelLabel = this.transform.Find ("Level").GetComponent<UILabel> ();
		VIPLevelLabel = this.transform.Find ("VIPLevel").GetComponent<UILabel> ();
		NameLabel = this.transform.Find ("Name").GetComponent<UILabel> ();
		FriendlyTextLabel = this.transform.Find ("Friendly/Label").GetComponent<UILabel> ();
		FriendlyCountLabel = this.transform.Find ("Friendly/Count").GetComponent<UILabel> ();
		PowerCountLabel = this.transform.Find ("Power/Power").GetComponent<UILabel> ();
		SendTILIBtn = this.transform.Find ("SendTILIBtn").gameObject;
		SendTILIBtnForGray = this.transform.Find ("SendTILIBtn Gray").gameObject;
		GetTILIBtn = this.transform.Find ("GetTILIBtn").gameObject;
		GetTILIBtnForGray = this.transform.Find ("GetTILIBtn Gray").gameObject;
		InviteBtn = this.transform.Find ("InviteBtn").gameObject;
		AgreeBtn = this.transform.Find ("AgreeBtn").gameObject;
		DeclineBtn = this.transform.Find ("DeclineBtn").gameObject;
		HeadContainer = this.transform.Find ("HeadContainer").gameObject;
		Online = this.transform.Find ("Online").gameObject;
		Offline = this.transform.Find ("Offline").gameObject;
		SendTILIDisable = this.transform.Find ("SendTILIDisable").gameObject;
		InviteBtn_Seach = this.transform.Find ("InviteBtn_Seach").gameObject;
		RemoveBlackListBtn = this.transform.Find ("RemoveBlackListBtn").gameObject;
	}
	
	/// <summary>
	/// Handlers are assigned with =, so calling this again for a reused row replaces them rather
	/// than stacking them.
	/// </summary>
	public void AddEventListener ()
	{
		UIEventListener.Get(this.SendTILIBtn).onClick = this._SendTILIOnClick;
		UIEventListener.Get(this.GetTILIBtn).onClick = this._GetTILIBtnOnClick;
		UIEventListener.Get(this.InviteBtn).onClick = this._InviteOnClick;
		UIEventListener.Get(this.AgreeBtn).onClick = this._AgreeOnClick;
		UIEventListener.Get(this.DeclineBtn).onClick = this._DeclineOnClick;
		UIEventListener.Get(this.HeadContainer).onClick = this._HeadOnClick;
		UIEventListener.Get(this.InviteBtn_Seach).onClick = this._InviteBtn_SeachOnClick;
		UIEventListener.Get(this.RemoveBlackListBtn).onClick = this._RemoveBlackListBtnOnClick;
	}

	void _RemoveBlackListBtnOnClick (GameObject go)
	{

		cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_ALERT);
		// Opens a top-most confirm alert whose message formats text 108009 with the player name;
		// HandleRemoveBlackList receives the chosen action.
		AllWndInstance.Instance.AlertWndInstance.SetData (ViSealedDB<UITextStruct>.GetData(108008).Name, string.Format (ViSealedDB<UITextStruct>.GetData(108009).Name,data.PlayerName), 3, HandleRemoveBlackList, null, ViSealedDB<UITextStruct>.GetData(183).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost);

	}
	void HandleRemoveBlackList (int action, System.Collections.ArrayList callBackData = null)
	{
		// Only the confirm action sends the removal request; any other action sends nothing.
		if (action == (int)AlertAction.Sure_Action) {
			PlayerCellInvoker.PlayerRequestRemoveChatBanned(Player.LocalPlayer,data.PlayerID);
		}
	}

	public void RemoveEventListener ()
	{
	}
	
	public void SetFriendData (FriendRelationProperty data)
	{
		this.data = data;
		AddEventListener ();
		initView ();
		// Exactly one of the normal and grayed send buttons is visible, the normal one when
		// TiliSendState is 0.
		if (data.TiliSendState == 0) {
			SendTILIBtn.SetActive (true);
			SendTILIBtnForGray.SetActive (false);
		} else {
			SendTILIBtn.SetActive (false);
			SendTILIBtnForGray.SetActive (true);
		}
		// Any LastLoginTime other than 1 is shown as offline, with its text from GetTime.
		if (data.LastLoginTime != 1) {
			Offline.SetActive (true);
			Online.SetActive (false);
			Offline.GetComponent<UILabel> ().text = GetTime ((ulong)data.LastLoginTime);
		} else {
			Online.SetActive (true);
			Offline.SetActive (false);
		}
		// The receive button is active only when TiliReceiveState is 1; otherwise the grayed one
		// shows.
		GetTILIBtn.SetActive (data.TiliReceiveState == 1);
		GetTILIBtnForGray.SetActive (data.TiliReceiveState != 1);
		FriendlyCountLabel.text = "+" + data.RenQi.ToString ();
	}
	
	public void SetIntroduceData (FriendRelationProperty data)
	{
		this.data = data;
		AddEventListener ();
		initView ();
		InviteBtn.SetActive (true);
		Online.SetActive (data.LastLoginTime == 1);
		Offline.SetActive (data.LastLoginTime != 1);
		FriendlyTextLabel.text = ViSealedDB<UITextStruct>.GetData(102590).Name;
		FriendlyCountLabel.text = data.RenQi.ToString ();
	}
	
	public void SetRequestData (FriendApplyProperty data)
	{
		// An apply record is not a FriendRelationProperty, so a temporary one carries the fields
		// initView needs. SendPlayerID becomes the PlayerID used by the agree and decline buttons.
		FriendRelationProperty temp;
		temp = new FriendRelationProperty ();
		temp.PlayerID = data.SendPlayerID;
		temp.PlayerName = data.PlayerName;
		temp.PlayerLevel = data.PlayerLevel;
		temp.FightPower = data.FightPower;
		temp.ServantTemplateID = data.ServantTemplateID;
		temp.VipLevel = (uint)data.VipLevel;
		this.data = temp;
		AddEventListener ();
		AgreeBtn.SetActive (true);
		DeclineBtn.SetActive (true);
		FriendlyTextLabel.text = ViSealedDB<UITextStruct>.GetData(102600).Name;
		FriendlyCountLabel.text = data.RenQi.ToString ();
		initView ();
	}
	
	public void SetSeachData (FindFriendProperty data)
	{
		FriendRelationProperty temp;
		temp = new FriendRelationProperty ();
		temp.PlayerID = data.PlayerID;
		temp.PlayerName = data.PlayerName;
		temp.PlayerLevel = data.PlayerLevel;
		temp.FightPower = data.FightPower;
		temp.ServantTemplateID = data.ShowHeroID;
		this.data = temp;
		AddEventListener ();
		InviteBtn_Seach.SetActive (true);
		Online.SetActive (false);
		// If the found player is already in the friend list, the invite button is hidden and the
		// Online marker shows text 102610.
		foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array) {
			FriendRelationProperty tempdata = (FriendRelationProperty)item.Value.Property;
			if (tempdata.PlayerID == data.PlayerID) {
				InviteBtn_Seach.SetActive (false);
				Online.SetActive (true);
				Online.GetComponent<UILabel> ().text = ViSealedDB<UITextStruct>.GetData(102610).Name;
			}
		}
		Offline.SetActive (false);
		FriendlyTextLabel.gameObject.SetActive (false);
		FriendlyCountLabel.gameObject.SetActive (false);
		initView ();
	}
	public void SetBlackListData (ChatBannedProperty data)
	{
		FriendRelationProperty temp;
		temp = new FriendRelationProperty ();
		temp.PlayerID = data.PlayerID;
		temp.PlayerName = data.PlayerName;
		temp.PlayerLevel = data.PlayerLevel;
		temp.FightPower = data.FightPower;
		temp.ServantTemplateID = data.ShowHeroID;
		// Unlike search rows, blacklist rows also copy LastLoginTime and VipLevel.
		temp.LastLoginTime = data.LastLoginTime;
		temp.VipLevel = data.VipLevel;
		this.data = temp;
		AddEventListener ();
		InviteBtn_Seach.SetActive (false);
		Online.SetActive (false);
		foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array) {
			FriendRelationProperty tempdata = (FriendRelationProperty)item.Value.Property;
			if (tempdata.PlayerID == data.PlayerID) {
				InviteBtn_Seach.SetActive (false);
				Online.SetActive (true);
				Online.GetComponent<UILabel> ().text = ViSealedDB<UITextStruct>.GetData(102610).Name;
			}
		}
		Offline.SetActive (false);
		FriendlyTextLabel.gameObject.SetActive (false);
		FriendlyCountLabel.gameObject.SetActive (false);
		InviteBtn.SetActive(false);
		RemoveBlackListBtn.SetActive (true);
		initView ();
	}
	public void initView ()
	{
		LevelLabel.text = "LV." + data.PlayerLevel.ToString ();
		VIPLevelLabel.text = data.VipLevel.ToString ();
		NameLabel.text = data.PlayerName.ToString ();
		PowerCountLabel.text = data.FightPower.ToString ();
		// A ServantTemplateID of 0 falls back to template 1001 for the head icon.
		uint templateId = data.ServantTemplateID == 0 ? 1001 : data.ServantTemplateID;
		HeroStruct hero = ViSealedDB<HeroStruct>.Data (templateId);
		int childCount = HeadContainer.transform.childCount;
		// Old head items are destroyed from the last child downward, so removing one never shifts
		// the index of a child not yet visited. When a row is reused, its old head icon is removed
		// before the new one is added.
		for (int i = childCount - 1; i > -1; i--) {
			GameObject go_item = HeadContainer.transform.GetChild (i).gameObject;
			NGUITools.Destroy (go_item);
		}
		GameObject go = UICommonItemHeadComponent.CreateItemGameObject(null);
		
		go.transform.parent = HeadContainer.transform;
		
		go.transform.localScale = Vector3.one;
		
		go.transform.localPosition = Vector3.zero;
		
		UICommonItemHeadComponent comp = go.transform.GetComponent<UICommonItemHeadComponent> ();
		
		comp.SetData (GameItemType.GAME_ITEM_TYPE_HERO, (int)templateId, true, 1, 1, 0, 0, false,false,0);
	}
	
	public void _SendTILIOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerRequestSendFriendTili (Player.LocalPlayer, data.PlayerID, 0);
	}
	public void _GetTILIBtnOnClick (GameObject go)
	{
		// The request is sent only while today's receive count is below 20. At 20 or more, a
		// notice with texts 102620 and 102621 is shown instead.
		if ((int)Player.LocalPlayer.Property.TodayTiliReceiveCount < 20) {
			PlayerCellInvoker.PlayerReceiveFriendTili (Player.LocalPlayer, data.PlayerID, 0);
		} else {
			cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
			string content = ViSealedDB<UITextStruct>.GetData(102620).Name;
			string title = ViSealedDB<UITextStruct>.GetData(102621).Name;
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage (content, title, _ClosePopDele);
		}
	}
	void _ClosePopDele ()
	{
		cWndManager.Instance.OutCallDeactiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
	}
	public void _InviteOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerRequestAddFriend (Player.LocalPlayer, data.PlayerID);
		// The add request is sent either way. The invited player leaves the recommendation list
		// only while the friend count is below the friend window's cap.
		if (Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count < AllWndInstance.Instance.FriendWndInstance.Comp.FriendCount) {
			AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.propertyList.Remove (data);
			AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.RefreshView ();
		}
	
	}
	public void _InviteBtn_SeachOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerRequestAddFriend (Player.LocalPlayer, data.PlayerID);
		if (Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count < AllWndInstance.Instance.FriendWndInstance.Comp.FriendCount) {
			// Same cap check, but here the search result panel is hidden.
			AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.SeachPanelComp.SeachResultComp.Hide ();
		}
	
	}
	public void _AgreeOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerAgreeAddFriend (Player.LocalPlayer, data.PlayerID);
	 
	}
	public void _DeclineOnClick (GameObject go)
	{
		PlayerCellInvoker.PlayerRefuseAddFriend (Player.LocalPlayer, data.PlayerID);
	}
	public void _HeadOnClick (GameObject go)
	{
		// Opens the friend page's detail panel for this row's player.
		AllWndInstance.Instance.FriendWndInstance.Comp.friendListComp.friendDetailComp.gameObject.SetActive (true);
		AllWndInstance.Instance.FriendWndInstance.Comp.friendListComp.friendDetailComp.SetData (data);
	}
	
	public string GetTime (ulong ServerTime)
	{
		string mstime =ViSealedDB<UITextStruct>.GetData(102630).Name;
		// The range check uses the raw value: anything above the current server time, or below 1,
		// returns text 102630.
		if (ServerTime > ViTimerInstance.ServerTime || ServerTime < 1) {
			return mstime;
		} else {
			DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime (new DateTime (1970, 1, 1));
			// The value is divided by 100 (integer division, so any remainder is dropped) and
			// shifted by 28800. The result is then added as seconds to the epoch converted to
			// local time.
			DateTime dt = startTime.AddSeconds (ServerTime / 100 - 28800);
			DateTime dtNow = System.DateTime.Now;
			TimeSpan Timespan = dtNow.Subtract (dt);
			// Only the largest unit is shown. A gap of 1 day 5 hours gives the day text with 1, 3
			// hours 20 minutes gives the hour text with 3, and 45 minutes gives the minute text
			// with 45.
			if (Timespan.Days > 0) {
				mstime = ViSealedDB<UITextStruct>.GetData(102640).Name + Timespan.Days + ViSealedDB<UITextStruct>.GetData(102641).Name;
			} else {
				if (Timespan.Hours > 0) {
					mstime = ViSealedDB<UITextStruct>.GetData(102650).Name + Timespan.Hours + ViSealedDB<UITextStruct>.GetData(102651).Name;
				} else {
					mstime = ViSealedDB<UITextStruct>.GetData(102660).Name + Timespan.Minutes + ViSealedDB<UITextStruct>.GetData(102661).Name;
				}
			}
			return mstime;
		}
	}
}
