using System.Collections.Generic;

/// <summary>
/// One guide (tutorial) group: the guide pages (GuidePageStruct rows) with its GroupID, walked one
/// page after another. A group starts when an event it is registered for arrives and the trigger
/// conditions of one of its pages hold; a page may then wait for an event (WaitingEvent) before the
/// next page (NextID) shows. Pages seen are recorded by UIGuideDataManager, and a recorded page is
/// not shown again.
/// </summary>
public class GuideGroup
{
	class Trigger
	{
		public int pageID;
		public ConditionContainer container;
	}

	// The page whose trigger conditions are being parsed; RegPagePopEvent and RegServerEvent file
	// the containers they are given under it.
	static int _parsingPageID = 0;
	static List<GuideGroup> _groups = new List<GuideGroup>();

	int _groupID;
	List<GuidePageStruct> _pages = new List<GuidePageStruct>();
	Dictionary<string, List<Trigger>> _triggers = new Dictionary<string, List<Trigger>>();
	GuidePageStruct _currentPage;

	public GuideGroup(int groupID)
	{
		_groupID = groupID;
		_groups.Add(this);
	}

	public int GroupID
	{
		get { return _groupID; }
	}

	/// <summary>
	/// Builds the groups from the guide page table and files each page's trigger conditions under
	/// the event names they wait for. The first row of the table is not a page.
	/// </summary>
	public static void ParseData()
	{
		List<GuidePageStruct> datas = ViSealedDB<GuidePageStruct>.Datas;
		for (int i = 1; i < datas.Count; i++)
		{
			GuidePageStruct page = datas[i];
			UIGuidePageManager.Instance.GetGroup(page.GroupID)._pages.Add(page);
			_parsingPageID = page.ID;
			ConditionContainer.ParseData(page.ID.ToString());
		}
		_parsingPageID = 0;
	}

	// A page's conditions to test when the window (page) of this name pops up.
	public static void RegPagePopEvent(string eventName, ConditionContainer container)
	{
		_Register(eventName, container);
	}

	// A page's conditions to test when the server event of this name arrives.
	public static void RegServerEvent(string eventName, ConditionContainer container)
	{
		_Register(eventName, container);
	}

	static void _Register(string eventName, ConditionContainer container)
	{
		GuidePageStruct page = ViSealedDB<GuidePageStruct>.GetData(_parsingPageID);
		if (page == null || string.IsNullOrEmpty(eventName))
		{
			return;
		}
		GuideGroup group = UIGuidePageManager.Instance.GetGroup(page.GroupID);
		List<Trigger> list;
		if (!group._triggers.TryGetValue(eventName, out list))
		{
			list = new List<Trigger>();
			group._triggers.Add(eventName, list);
		}
		Trigger trigger = new Trigger();
		trigger.pageID = page.ID;
		trigger.container = container;
		list.Add(trigger);
		UIGuidePageManager.Instance.RegEvent(eventName, group);
	}

	// Whether the guide record (a page seen) with this ID is stored for the signed-in account.
	public static bool TestOnlineRecord(int recordID)
	{
		return UIGuideDataManager.Instance.recordList.Contains(recordID);
	}

	public static void HandleSignIn()
	{
		for (int i = 0; i < _groups.Count; i++)
		{
			_groups[i]._currentPage = null;
		}
	}

	public static void HandleSignOut()
	{
		HideAllPages();
		for (int i = 0; i < _groups.Count; i++)
		{
			_groups[i]._currentPage = null;
		}
	}

	public static void HideAllPages()
	{
		UIGuidePageTemplateInterface[] pages = { AllWndInstance.Instance.CommonTalkWndInstance,
			AllWndInstance.Instance.HookButtonWndInstance, AllWndInstance.Instance.SwipeWndInstance,
			AllWndInstance.Instance.GuideLetterWndInstance };
		foreach (UIGuidePageTemplateInterface page in pages)
		{
			if (page != null)
			{
				page.hidePage();
			}
		}
	}

	// After sign-in: a group whose check point was already recorded is done for this account.
	public void CheckSelfRecord()
	{
		for (int i = 0; i < _pages.Count; i++)
		{
			GuidePageStruct page = _pages[i];
			if (page.IsCheckPoint.Value == (int)BoolValue.TRUE && TestOnlineRecord(page.ID))
			{
				UIGuidePageManager.Instance.CompleteGuideGroup(_groupID);
				return;
			}
		}
	}

	/// <summary>
	/// An event arrived: the first of this group's pages registered for it whose conditions hold is
	/// shown. False when none does, and the group does not start.
	/// </summary>
	public bool evaluateCondition(string eventName)
	{
		List<Trigger> list;
		if (!_triggers.TryGetValue(eventName, out list))
		{
			return false;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (!TestOnlineRecord(list[i].pageID) && list[i].container.evaluateCondition(eventName))
			{
				_ShowPage(list[i].pageID);
				return true;
			}
		}
		return false;
	}

	public bool ContainALine(int pageID)
	{
		return _FindPage(pageID) != null;
	}

	public void DirectlyTriggerALine(int pageID)
	{
		_ShowPage(pageID);
	}

	public bool IsShowingPage(int pageID)
	{
		return _currentPage != null && _currentPage.ID == pageID;
	}

	public bool WaitingForEvent(string eventName)
	{
		return _currentPage != null && !string.IsNullOrEmpty(_currentPage.WaitingEvent) && _currentPage.WaitingEvent == eventName;
	}

	public void HandleWaitingEventArrive(string eventName)
	{
		if (_currentPage == null)
		{
			return;
		}
		int pageID = _currentPage.ID;
		HandleNextPreProcess(pageID);
		HandleNextPostProcess(pageID);
	}

	// The page is done: it is hidden.
	public void HandleNextPreProcess(int pageID)
	{
		HideAllPages();
	}

	// Then the next page shows, or the group ends after its last page.
	public void HandleNextPostProcess(int pageID)
	{
		GuidePageStruct page = _FindPage(pageID);
		if (page == null || page.NextID == 0 || _FindPage(page.NextID) == null)
		{
			_Complete();
			return;
		}
		_ShowPage(page.NextID);
	}

	public void SkipGroup()
	{
		HideAllPages();
		_Complete();
	}

	void _Complete()
	{
		_currentPage = null;
		UIGuidePageManager.Instance.CompleteGuideGroup(_groupID);
	}

	void _ShowPage(int pageID)
	{
		GuidePageStruct page = _FindPage(pageID);
		if (page == null)
		{
			return;
		}
		_currentPage = page;
		if ((GuideTemplateType)page.PageType.Value == GuideTemplateType.Letter)
		{
			AllWndInstance.Instance.GuideLetterWndInstance.handleDataByID(this, page.ID);
		}
		else
		{
			UIGuideDataManager.Instance.handleGuide(page);
		}
	}

	GuidePageStruct _FindPage(int pageID)
	{
		for (int i = 0; i < _pages.Count; i++)
		{
			if (_pages[i].ID == pageID)
			{
				return _pages[i];
			}
		}
		return null;
	}
}
