/// <summary>
/// A boss action that fires when a percentage of the fight's time has passed; IsRefresh marks it fired.
/// </summary>
public class TimeRefreshCondition
{
	public int TimePercent;
	public bool IsRefresh;

	public void SetTimePercent(int percent)
	{
		TimePercent = percent;
	}

	public void SetRefresh(bool refresh)
	{
		IsRefresh = refresh;
	}
}
