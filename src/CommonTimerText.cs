/*
 * Formats second counts as zero-padded clock text and turns a long value into date or hour-minute
 * text relative to the current local time, using _TrySpliteTime for each quotient and remainder
 * split.
 */
using System;
using UnityEngine;

public class CommonTimerText
{
	public static string GetText(int seconds)
	{
		string resultStr = string.Empty;
		int second = 0;
		int minute = 0;
		int hour = 0;
		// 3725 seconds splits into 62 minutes and 5 seconds, then into 1 hour and 2 minutes,
		// giving "01:02:05"; hours above 99 print more digits.
		_TrySpliteTime(seconds,60,out minute,out second);
		_TrySpliteTime(minute,60,out hour,out minute);
		resultStr = hour.ToString("D2")+":"+minute.ToString("D2")+":"+second.ToString("D2");

		return resultStr;

	}
	public static string GetMinitAndSecod(int seconds)
	{
		string resultStr = string.Empty;
		int second = 0;
		int minute = 0;
		int hour = 0;
		_TrySpliteTime(seconds,60,out minute,out second);
		// Minutes are not carried into hours, so 3725 gives "62:05".
		resultStr = minute.ToString("D2")+":"+second.ToString("D2");
		
		return resultStr;
		
	}
	public static string GetDayText(long seconds) {
		long tmpTime = (ViTimerInstance.Time1970 - seconds) / 100;
		return DateTime.Now.AddSeconds(-tmpTime).ToString("yyyy-MM-dd");
	}

	public static string GetHourText(long seconds) {
		long tmpTime = (ViTimerInstance.Time1970 - seconds) / 100;
		return DateTime.Now.AddSeconds(-tmpTime).ToString("HH:mm");
	}
	private static void _TrySpliteTime(int totalNum,int scale,out int pre,out int next)
	{
		int tempNum = totalNum;
		next = tempNum %scale;
		pre = tempNum/scale;


	}
}
