/// <summary>
/// The reward slots of a recharge level, a fixed number of them (COUNT); a slot with no item has item ID 0.
/// </summary>
public class RewardItemsList
{
	public const int COUNT = 4;

	RewardItems[] _items = new RewardItems[COUNT];

	public RewardItemsList()
	{
		for (int i = 0; i < COUNT; i++)
		{
			_items[i] = new RewardItems();
		}
	}

	public RewardItems this[int index]
	{
		get { return _items[index]; }
		set { _items[index] = value; }
	}
}
