/*
 * Window controller for the activity screen. It pairs the main activity component with a shared
 * bottom bar that shows three currency items, is kept one panel depth above this window and routes
 * its close action back to the component. The same bar setup is repeated on Open and Show.
 * ActivityEnable decides whether an activity is available today: it checks the function unlock,
 * the open weekday, the player level and the remaining attempts. HasOperate reports whether any
 * activity passes those checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIActivityWnd : ViewController
{
	private UIActivityWndComponent _comp;

	public UIActivityWndComponent Comp
	{
		get
		{
			return _comp;
		}
	}

	public UIActivityWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{
	}

	public override void Open()
	{
		base.Open();
		List<VirtualItemID> list = new List<VirtualItemID>();
		list.Add(VirtualItemID.GAME_ITEM_ID_TILI);
		list.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
		list.Add(VirtualItemID.GAME_ITEM_ID_FRIEND);
		// Opens the bottom bar after base.Open and sets it one depth above this window's panel so
		// it draws on top.
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1237, list);
		AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
	}

	public override void Show()
	{
		List<VirtualItemID> list = new List<VirtualItemID>();
		list.Add(VirtualItemID.GAME_ITEM_ID_TILI);
		list.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
		list.Add(VirtualItemID.GAME_ITEM_ID_FRIEND);
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1237, list);
		AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
		// Here the bottom bar is reopened before base.Show, unlike Open, which calls the base
		// first.
		base.Show();
	}

	public override void Close()
	{
		// The bottom bar is closed before the base close runs.
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
		base.Close();
	}

	public override void Back()
	{
		base.Back();
	}

	public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);
		// After a child window is popped, the bar's depth is restored unless the popped child is
		// the bottom bar itself.
		if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
		{
			AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
		}
	}

	/// <summary>
	/// Passed to the bottom bar so that its close action acts like the component's back button.
	/// </summary>
	public void _OnCloseCallBack()
	{
		_comp._BackBtnOnClick(null);
	}

	public override void AddReference()
	{
		base.AddReference();
		// Looks under the "Anchors" child and adds the component if it is absent, so _comp exists
		// after this call.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIActivityWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIActivityWndComponent>();
		}
		AddSubPanel(_comp);
	}

	public HeroStruct GetUseHero()
	{
		return UIActivityWndComponent.heroStructs;
	}

	public bool HasOperate()
	{
		// Time1970 is divided by 100 to get seconds, and the zone offset is scaled by 100 to
		// match, so it is in hundredths of a second; multiplying by 10,000,000 below converts
		// seconds to ticks.
		long seconds = (ViTimerInstance.Time1970 - (int)ConstValue.VALUE_TimeZone * 3600 * 100) / 100;
		DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		TimeSpan sinceEpoch = new TimeSpan(seconds * 10000000);
		DateTime now = epoch.Add(sinceEpoch);
		int weekDay = (int)now.DayOfWeek;
		// DayOfWeek numbers Sunday as 0; it is remapped to 7 so days run 1 (Monday) to 7 (Sunday)
		// as strings in OpenDayList.
		if (weekDay == 0)
		{
			weekDay = 7;
		}
		List<ActivitySpace> datas = ViSealedDB<ActivitySpace>.Datas;
		// Starts at index 1, so the first table entry is never checked.
		for (int i = 1; i < datas.Count; i++)
		{
			ActivitySpace space = datas[i];
			if (ActivityEnable(space, weekDay))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Checks run in order and the first failure returns false: type 0, the unlock for that type,
	/// today's weekday in OpenDayList, the player's level, then a remaining count above zero.
	/// </summary>
	public bool ActivityEnable(ActivitySpace space, int currentDay = -1)
	{
		if (space.ActivityType.Value == 0)
		{
			return false;
		}
		// The default of -1 means the weekday is computed here with the same arithmetic as
		// HasOperate.
		if (currentDay == -1)
		{
			long seconds = (ViTimerInstance.Time1970 - (int)ConstValue.VALUE_TimeZone * 3600 * 100) / 100;
			DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			TimeSpan sinceEpoch = new TimeSpan(seconds * 10000000);
			DateTime now = epoch.Add(sinceEpoch);
			currentDay = (int)now.DayOfWeek;
			if (currentDay == 0)
			{
				currentDay = 7;
			}
		}
		if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_MONEY)
		{
			if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_MONEY, false))
			{
				return false;
			}
		}
		else if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FLOUR)
		{
			if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_FLOUR, false))
			{
				return false;
			}
		}
		else if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_THIEVE)
		{
			if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_THIEVE, false))
			{
				return false;
			}
		}
		else if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_TONGREN)
		{
			if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_PRECIOUS, false))
			{
				return false;
			}
		}
		else if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_ENTER_POISON)
		{
			if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_ENTER_POISON, false))
			{
				return false;
			}
		}
		else if (space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_FIGHT_BOSS && !AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_FIGHT_BOSS, false))
		{
			return false;
		}
		string item = currentDay.ToString();
		if (!space.OpenDayList.Contains(item))
		{
			return false;
		}
		if (space.NeedLevel > Player.LocalPlayer.Property.Level.Value)
		{
			return false;
		}
		if (RemainChallengeCount(space) == 0)
		{
			return false;
		}
		return true;
	}

	public void SetData(ActivitySpace.ActivitySpaceType defaultType = ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE)
	{
		if (_comp != null)
		{
			_comp.SetData(defaultType);
		}
	}

	public int RemainChallengeCount(ActivitySpace space)
	{
		ReceiveDataActivityProperty value;
		ViStreamUInt32 key = new ViStreamUInt32((uint)space.ActivityType.Value);
		if (Player.LocalPlayer.Property.ActivityPropertyList.Contain(key))
		{
			Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(key, out value);
		}
		else
		{
			value = null;
		}
		int remainingCount = 0;
		if (value != null)
		{
			// Bought attempts offset entries: with a maximum of 3, 4 entries and 2 purchases give
			// 3 - (4 - 2) = 1, and a negative result such as 3 - 5 is clamped to 0.
			remainingCount = space.MaxChallengeCount - (value.TodayEnterCount.Value - value.TodayBuyCount.Value);
			if (remainingCount < 0)
			{
				remainingCount = 0;
			}
		}
		else
		{
			// With no record yet for this activity type, the full daily maximum is available.
			remainingCount = space.MaxChallengeCount;
		}
		return remainingCount;
	}
}
