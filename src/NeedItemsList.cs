/// <summary>
/// The items a festival exchange needs, a fixed number of slots (COUNT); a slot with no item has item ID 0.
/// </summary>
public class NeedItemsList
{
	public const int COUNT = 4;

	RewardItems[] _items = new RewardItems[COUNT];

	public NeedItemsList()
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
