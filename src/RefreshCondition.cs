/// <summary>
/// A boss action that fires when the boss's HP falls to a percentage; IsRefresh marks it fired.
/// </summary>
public class RefreshCondition
{
	public int HpPercent;
	public bool IsRefresh;

	public void SetHpPercent(int percent)
	{
		HpPercent = percent;
	}

	public void SetRefresh(bool refresh)
	{
		IsRefresh = refresh;
	}
}
