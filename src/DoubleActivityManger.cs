using System;
using System.Collections.Generic;

/// <summary>
/// The double-reward activities: those running now (DoubleInfoList) and those announced
/// (AdvanceNoticeDoubleInfoList), sorted from the server's list by start and end time (in
/// hundredths of a second, like the server time).
/// </summary>
public class DoubleActivityManger
{
	static DoubleActivityManger _instance;

	public static DoubleActivityManger Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DoubleActivityManger();
			}
			return _instance;
		}
	}

	public List<DoubleRewardProperty> DoubleInfoList = new List<DoubleRewardProperty>();
	public List<DoubleRewardProperty> AdvanceNoticeDoubleInfoList = new List<DoubleRewardProperty>();
	// Set until the player has seen the double-reward notice once this session.
	public bool IsFristEnterGame = true;

	public void RequestDoubleReward()
	{
		if (Player.LocalPlayer != null)
		{
			PlayerCellInvoker.PlayerRequestDoubleRewardData(Player.LocalPlayer);
		}
	}

	public void AddInTabData(List<DoubleRewardProperty> list)
	{
		DoubleInfoList.Clear();
		AdvanceNoticeDoubleInfoList.Clear();
		if (list == null)
		{
			return;
		}
		long now = (long)ViTimerInstance.ServerTime;
		for (int i = 0; i < list.Count; i++)
		{
			DoubleRewardProperty item = list[i];
			if (now < item.StartTime)
			{
				AdvanceNoticeDoubleInfoList.Add(item);
			}
			else if (now <= item.EndTime)
			{
				DoubleInfoList.Add(item);
			}
		}
	}

	public bool hasDoubleRewardActivity()
	{
		return DoubleInfoList.Count > 0;
	}

	public bool hasDoubleRewardAdvanceActivity()
	{
		return AdvanceNoticeDoubleInfoList.Count > 0;
	}

	// Every kind of double reward is shown on the welfare window's double-reward tab.
	public OperatorActionType GetActionType(int doubleType)
	{
		return OperatorActionType.ACTION_DOUBLE_GET;
	}

	// "start - end" as local dates, from times in hundredths of a second since 1970 (UTC).
	public string getTheTime(long startTime, long endTime)
	{
		return _Format(startTime) + " - " + _Format(endTime);
	}

	static string _Format(long time)
	{
		DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time / 100).ToLocalTime();
		return date.ToString("yyyy-MM-dd HH:mm");
	}
}
