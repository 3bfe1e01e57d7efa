/*
 * Routes page-open and network notifications to guide groups and tracks which single group is
 * running. init builds the empty tables and parses group data once, and RegEvent fills
 * eventHandlerTable with registrations from event name to group. HandleSignIn copies that table
 * into currentUserTable for the session and attaches callbacks to the local player's friendship,
 * servant and equipment lists. Those callbacks and HandlePagePopEvent all lead into HandleEvent,
 * which either forwards the event to the running group or starts the first group whose condition
 * passes.
 */
using System;
using System.Collections.Generic;

public class UIGuidePageManager
{
	/// <summary>
	/// Guards HandleSignIn and HandleSignOut so each runs its body only once per change between
	/// signed in and signed out.
	/// </summary>
	private bool signed;
	/// <summary>
	/// Maps an event or page name to the groups registered for it by RegEvent; the shown code only
	/// adds to it and never removes entries.
	/// </summary>
	private Dictionary<string, List<GuideGroup>> eventHandlerTable;
	/// <summary>
	/// Per-session copy of eventHandlerTable, with copied lists so CompleteGuideGroup can remove
	/// entries without touching the registrations. It is null while signed out, which makes
	/// HandleEvent and CompleteGuideGroup return early.
	/// </summary>
	private Dictionary<string, List<GuideGroup>> currentUserTable;
	/// <summary>
	/// Cache of GuideGroup instances by index, filled lazily by GetGroup; TriggerGuidePage and
	/// HandleSignIn only walk the groups created so far.
	/// </summary>
	private Dictionary<int, GuideGroup> groupinsts;
	/// <summary>
	/// The group currently running; while it stays set, neither HandleEvent nor TriggerGuidePage
	/// starts another group.
	/// </summary>
	private GuideGroup currentguidegroup;
	private int currentindex;
	public GuideGroup Currentguidegroup
	{
		get
		{
			return this.currentguidegroup;
		}
	}
	/// <summary>
	/// HandleEvent and TriggerGuidePage do nothing while this is false, and DisableGuide sets it to
	/// false.
	/// </summary>
	private bool enable;
	/// <summary>
	/// Static, so init runs its body only once for the process, even across instances.
	/// </summary>
	public static bool initcompleted;
	/// <summary>
	/// Must run before RegEvent, GetGroup or HandleSignIn, because they use the tables created
	/// here.
	/// </summary>
	public void init()
	{
		if (UIGuidePageManager.initcompleted)
		{
			return;
		}
		this.eventHandlerTable = new Dictionary<string, List<GuideGroup>>();
		this.currentUserTable = null;
		this.groupinsts = new Dictionary<int, GuideGroup>();
		GuideGroup.ParseData();
		UIGuidePageManager.initcompleted = true;
	}
	/// <summary>
	/// Returns the cached group for index, creating and caching it on the first request, so
	/// repeated calls share one instance.
	/// </summary>
	public GuideGroup GetGroup(int index)
	{
		if (this.groupinsts.ContainsKey(index))
		{
			return this.groupinsts[index];
		}
		GuideGroup guideGroup = new GuideGroup(index);
		this.groupinsts.Add(index, guideGroup);
		return guideGroup;
	}
	/// <summary>
	/// The index must already be in groupinsts, created through GetGroup; otherwise the dictionary
	/// lookup throws KeyNotFoundException. Removing the group from currentUserTable stops it from
	/// starting again this session, while eventHandlerTable keeps it for the next sign-in.
	/// </summary>
	public void CompleteGuideGroup(int index)
	{
		GuideGroup guideGroup = this.groupinsts[index];
		if (this.currentguidegroup == guideGroup)
		{
			this.currentguidegroup = null;
		}
		if (this.currentUserTable == null)
		{
			return;
		}
		foreach (List<GuideGroup> pageGroups in this.currentUserTable.Values)
		{
			if (pageGroups.Contains(guideGroup))
			{
				pageGroups.Remove(guideGroup);
			}
		}
	}
	/// <summary>
	/// Starts a group directly at a given line and skips event conditions. The first group in
	/// groupinsts enumeration order that contains the line wins, and nothing happens if no group
	/// contains it.
	/// </summary>
	public void TriggerGuidePage(int index)
	{
		if (!this.enable)
		{
			return;
		}
		if (this.currentguidegroup != null)
		{
			return;
		}
		foreach (int groupId in this.groupinsts.Keys)
		{
			GuideGroup guideGroup = this.groupinsts[groupId];
			if (guideGroup.ContainALine(index))
			{
				this.currentguidegroup = guideGroup;
				this.currentguidegroup.DirectlyTriggerALine(index);
				break;
			}
		}
	}
	/// <summary>
	/// Adds group under name only once, so a duplicate registration is ignored. The order of
	/// registration is the order in which HandleEvent checks conditions. Registrations made after
	/// HandleSignIn reach currentUserTable only at the next sign-in.
	/// </summary>
	public void RegEvent(string name, GuideGroup group)
	{
		if (!this.eventHandlerTable.ContainsKey(name))
		{
			this.eventHandlerTable.Add(name, new List<GuideGroup>());
		}
		if (!this.eventHandlerTable[name].Contains(group))
		{
			this.eventHandlerTable[name].Add(group);
		}
	}
	/// <summary>
	/// Event names passed to HandleNetwork; each value equals its field name, and the same strings
	/// serve as keys in eventHandlerTable.
	/// </summary>
	public static readonly string NETWORKEVENT_RECEIVETASKREWARD = "NETWORKEVENT_RECEIVETASKREWARD";
	public static readonly string NETWORKEVENT_ACTIVATERELATIONSHIP = "NETWORKEVENT_ACTIVATERELATIONSHIP";
	public static readonly string NETWORKEVENT_LIXUNHUANEQUIPCHANGE = "NETWORKEVENT_LIXUNHUANEQUIPCHANGE";
	public static readonly string NETWORKEVENT_LONGXIAOYUNEQUIPCHANGE = "NETWORKEVENT_LONGXIAOYUNEQUIPCHANGE";
	public static readonly string NETWORKEVENT_LINSHIYINEQUIPCHANGE = "NETWORKEVENT_LINSHIYINEQUIPCHANGE";
	public static readonly string NETWORKEVENT_LINLINLINEQUIPCHANGE = "NETWORKEVENT_LINLINLINEQUIPCHANGE";
	public static readonly string NETWORKEVENT_ADDSERVANT_LINSHIYIN = "NETWORKEVENT_ADDSERVANT_LINSHIYIN";
	public static readonly string NETWORKEVENT_ADDSERVANT_LONGXIAOYUN = "NETWORKEVENT_ADDSERVANT_LONGXIAOYUN";
	public static readonly string NETWORKEVENT_ADDSERVANT_LONGXIAOYUNSON = "NETWORKEVENT_ADDSERVANT_LONGXIAOYUNSON";
	public static readonly string NETWORKEVENT_ADDSERVANT_LINLINLIN = "NETWORKEVENT_ADDSERVANT_LINLINLIN";
	/// <summary>
	/// Callback handles, one per watched list; UnregNetworkEvent ends each of them.
	/// </summary>
	private ViCallback<ViReceiveDataNode, object> _friendshipUpdateCallBack = new ViCallback<ViReceiveDataNode, object>();
	private ViCallback<ViReceiveDataNode, object> _lixunhuanEquipUpdateCallBack = new ViCallback<ViReceiveDataNode, object>();
	private ViCallback<ViReceiveDataNode, object> _longxiaoyunEquipUpdateCallBack = new ViCallback<ViReceiveDataNode, object>();
	private ViCallback<ViReceiveDataNode, object> _linglinglingEquipUpdateCallBack = new ViCallback<ViReceiveDataNode, object>();
	private ViCallback<ViReceiveDataNode, object> _linshiyinEquipUpdateCallBack = new ViCallback<ViReceiveDataNode, object>();
	private ViCallback<ReceiveDataServantInPlayerProperty> _addServantUpdateCallBack = new ViCallback<ReceiveDataServantInPlayerProperty>();
	private void _OnActivateRelationCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// Raises the event only when oldObject is null; notifications that carry a previous value
		// are ignored.
		if (oldObject == null)
		{
			this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_ACTIVATERELATIONSHIP);
		}
	}
	private void _OnLiXunHuanEquipChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_LIXUNHUANEQUIPCHANGE);
	}
	private void _OnLongXiaoYunEquipChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_LONGXIAOYUNEQUIPCHANGE);
	}
	private void _OnLinShiYinEquipChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_LINSHIYINEQUIPCHANGE);
	}
	private void _OnLinLinLinEquipChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_LINLINLINEQUIPCHANGE);
	}
	private void _OnServantAddedCallBack(uint eventID, ReceiveDataServantInPlayerProperty data)
	{
		// eventID carries the array operation, and any operation other than Append, Assign or
		// InsertAtIndex is ignored.
		ViDataArrayOperator viDataArrayOperator = (ViDataArrayOperator)((int)eventID);
		if (viDataArrayOperator != ViDataArrayOperator.Append && viDataArrayOperator != ViDataArrayOperator.Assign && viDataArrayOperator != ViDataArrayOperator.InsertAtIndex)
		{
			return;
		}
		// For a new servant of a watched template, the matching equipment handle is ended and
		// attached to the first servant in the list with that template, and then the add event is
		// raised. Template 1005 only raises its event. Template 1001 has no branch here, so its
		// equipment is watched only from RegNetworkEvent.
		if (data.TemplateID == 1011u)
		{
			this._linshiyinEquipUpdateCallBack.End();
			int i;
			for (i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
			{
				if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == 1011ul)
				{
					Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroEquipList.CallbackList.Attach(this._linshiyinEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLinShiYinEquipChangeCallBack));
					break;
				}
			}
			this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_ADDSERVANT_LINSHIYIN);
		}
		else if (data.TemplateID == 1003u)
		{
			this._longxiaoyunEquipUpdateCallBack.End();
			int j;
			for (j = 0; j < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; j++)
			{
				if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[j].Property.TemplateID.Value == 1003ul)
				{
					Player.LocalPlayer.Property.ServantInPlayerPropertyList[j].Property.HeroEquipList.CallbackList.Attach(this._longxiaoyunEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLongXiaoYunEquipChangeCallBack));
					break;
				}
			}
			this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_ADDSERVANT_LONGXIAOYUN);
		}
		else if (data.TemplateID == 1005u)
		{
			this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_ADDSERVANT_LONGXIAOYUNSON);
		}
		else if (data.TemplateID == 1027u)
		{
			this._linglinglingEquipUpdateCallBack.End();
			int k;
			for (k = 0; k < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; k++)
			{
				if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[k].Property.TemplateID.Value == 1027ul)
				{
					Player.LocalPlayer.Property.ServantInPlayerPropertyList[k].Property.HeroEquipList.CallbackList.Attach(this._linglinglingEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLinLinLinEquipChangeCallBack));
					break;
				}
			}
			this.HandleNetwork(UIGuidePageManager.NETWORKEVENT_ADDSERVANT_LINLINLIN);
		}
	}
	/// <summary>
	/// Starts by ending every handle, then watches friendship changes, servant array updates, and
	/// the equipment list of each servant whose template is 1001, 1003, 1011 or 1027.
	/// </summary>
	public void RegNetworkEvent()
	{
		this.UnregNetworkEvent();
		Player.LocalPlayer.Property.FriendshipPropertyList.CallbackList.Attach(this._friendshipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnActivateRelationCallBack));
		Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(this._addServantUpdateCallBack, new ViCallback<ReceiveDataServantInPlayerProperty>.Callback(this._OnServantAddedCallBack));
		for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
		{
			if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == 1001ul)
			{
				Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroEquipList.CallbackList.Attach(this._lixunhuanEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLiXunHuanEquipChangeCallBack));
			}
			else if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == 1003ul)
			{
				Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroEquipList.CallbackList.Attach(this._longxiaoyunEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLongXiaoYunEquipChangeCallBack));
			}
			else if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == 1011ul)
			{
				Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroEquipList.CallbackList.Attach(this._linshiyinEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLinShiYinEquipChangeCallBack));
			}
			else if (Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == 1027ul)
			{
				Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.HeroEquipList.CallbackList.Attach(this._linglinglingEquipUpdateCallBack, new ViCallback<ViReceiveDataNode, object>.Callback(this._OnLinLinLinEquipChangeCallBack));
			}
		}
	}
	private void UnregNetworkEvent()
	{
		this._friendshipUpdateCallBack.End();
		this._addServantUpdateCallBack.End();
		this._lixunhuanEquipUpdateCallBack.End();
		this._longxiaoyunEquipUpdateCallBack.End();
		this._linshiyinEquipUpdateCallBack.End();
		this._linglinglingEquipUpdateCallBack.End();
	}
	/// <summary>
	/// HandleNetwork and HandlePagePopEvent share one path, so network event names and page names
	/// are looked up in the same table.
	/// </summary>
	public void HandleNetwork(string eventname)
	{
		this.HandleEvent(eventname);
	}
	public void HandlePagePopEvent(string pagename)
	{
		this.HandleEvent(pagename);
	}
	private void HandleEvent(string pagename)
	{
		if (!this.enable)
		{
			return;
		}
		if (this.currentUserTable == null)
		{
			return;
		}
		// An event the running group is not waiting for is dropped. An event it is waiting for is
		// forwarded, and if handling it clears currentguidegroup, the same name can immediately
		// start the next group below.
		if (this.currentguidegroup != null)
		{
			if (this.currentguidegroup.WaitingForEvent(pagename))
			{
				this.currentguidegroup.HandleWaitingEventArrive(pagename);
			}
			else
			{
				return;
			}
			if (this.currentguidegroup != null)
			{
				return;
			}
		}
		if (!this.currentUserTable.ContainsKey(pagename))
		{
			return;
		}
		List<GuideGroup> list = this.currentUserTable[pagename];
		// The first group in list order whose condition passes for this name becomes current. For
		// example, with list [A, B] where A fails and B passes, B starts and A stays in the list
		// for a later event.
		for (int i = 0; i < list.Count; i++)
		{
			GuideGroup guideGroup = list[i];
			if (guideGroup.evaluateCondition(pagename))
			{
				this.currentguidegroup = guideGroup;
				break;
			}
		}
	}
	/// <summary>
	/// Created lazily on first access.
	/// </summary>
	public static UIGuidePageManager Instance
	{
		get
		{
			if (UIGuidePageManager._instance == null)
			{
				UIGuidePageManager._instance = new UIGuidePageManager();
			}
			return UIGuidePageManager._instance;
		}
	}
	private static UIGuidePageManager _instance;
	/// <summary>
	/// Copies the registrations, lets GuideGroup run its sign-in handling, has every cached group
	/// run CheckSelfRecord, and only then attaches the network callbacks, so callbacks that fire
	/// afterwards find currentUserTable already built.
	/// </summary>
	public void HandleSignIn()
	{
		if (this.signed)
		{
			return;
		}
		this.signed = true;
		this.currentUserTable = new Dictionary<string, List<GuideGroup>>();
		foreach (string pageName in this.eventHandlerTable.Keys)
		{
			this.currentUserTable.Add(pageName, new List<GuideGroup>(this.eventHandlerTable[pageName]));
		}
		GuideGroup.HandleSignIn();
		foreach (GuideGroup guideGroup in this.groupinsts.Values)
		{
			guideGroup.CheckSelfRecord();
		}
		this.RegNetworkEvent();
	}
	/// <summary>
	/// Ends the callbacks before clearing state; with currentUserTable null, HandleEvent and
	/// CompleteGuideGroup return early until the next sign-in.
	/// </summary>
	public void HandleSignOut()
	{
		if (!this.signed)
		{
			return;
		}
		this.signed = false;
		this.UnregNetworkEvent();
		GuideGroup.HandleSignOut();
		this.currentguidegroup = null;
		this.currentUserTable = null;
	}
	/// <summary>
	/// Leaves currentUserTable and signed untouched, so only the enable flag stops further events
	/// and triggers.
	/// </summary>
	public void DisableGuide()
	{
		this.enable = false;
		this.currentguidegroup = null;
		GuideGroup.HideAllPages();
	}
}
