/// <summary>
/// The panel of a time-limited level gift activity; mItem is the tab it was opened from.
/// </summary>
public class ActivityTimeLimitRecharge : ActivityScriptManager
{
	public ActivityTabItem mItem;
}
