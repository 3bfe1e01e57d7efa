/// <summary>
/// The panel of an exchange activity: its items (ExchangeActivityItem children) show what can be
/// exchanged; RefreshView redraws them after an exchange changed the player's items.
/// </summary>
public class ExchangeActivityComponent : ActivityScriptManager
{
	public void RefreshView()
	{
		onDataUpdate();
		ExchangeActivityItem[] items = GetComponentsInChildren<ExchangeActivityItem>(true);
		for (int i = 0; i < items.Length; i++)
		{
			items[i].UpdateView();
		}
	}
}
