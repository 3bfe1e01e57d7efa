using System.Collections.Generic;

/// <summary>
/// Orders the daily tasks: tasks whose reward can be taken first, then tasks still running, then
/// the ones already rewarded; within each group by task ID.
/// </summary>
public class DayTaskDataComparer : IComparer<ReceiveDataTaskProperty>
{
	public int Compare(ReceiveDataTaskProperty a, ReceiveDataTaskProperty b)
	{
		int rankA = _Rank(a);
		int rankB = _Rank(b);
		if (rankA != rankB)
		{
			return rankA.CompareTo(rankB);
		}
		return a.TaskID.Value.CompareTo(b.TaskID.Value);
	}

	static int _Rank(ReceiveDataTaskProperty task)
	{
		if (task.IsTaskReceived.Value != 0)
		{
			return 2;
		}
		return task.IsTaskCompleted.Value != 0 ? 0 : 1;
	}
}
