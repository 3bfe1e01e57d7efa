using System.Collections.Generic;

/// <summary>
/// The monthly sign-in boxes (MonthSignRewardStruct: a reward for a number of sign-ins) the
/// player may open. The server reports a box as fetchable; SetUnFetchedBoxes keeps that report.
/// </summary>
public class MonthSignBoxDAL
{
	static MonthSignBoxDAL _instance;
	List<int> _unFetched = new List<int>();

	public static MonthSignBoxDAL Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MonthSignBoxDAL();
			}
			return _instance;
		}
	}

	public void SetUnFetchedBoxes(List<int> boxIDs)
	{
		_unFetched = boxIDs ?? new List<int>();
	}

	public bool HasUnFetchedBox()
	{
		return _unFetched.Count > 0;
	}
}
