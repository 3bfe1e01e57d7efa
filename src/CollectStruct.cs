/// <summary>
/// Configures a collect record tied to NpcID. It holds up to five CollectItem entries, each an item
/// type, id, count and AppareChance, and up to two RewardItem id-count pairs, plus its own
/// AppareChance.
/// </summary>
public class CollectStruct : ViSealedData
{
	public class CollectItem
	{
		public ViEnum32<GameItemType> ItemType;
		public int ItemID;
		public int ItemCount;
		public int AppareChance;
	}

	public class RewardItem
	{
		public int RewardItemID;
		public int RewardItemCount;
	}

	public static readonly uint MAX_COLLECT_ITEM = 5;
	public static readonly uint MAX_REWARD_ITEM = 2;
    public int NpcID;

	public ViStaticArray<CollectItem> CollectItemList = new ViStaticArray<CollectItem>(MAX_COLLECT_ITEM);
	public ViStaticArray<RewardItem> RewardItemList = new ViStaticArray<RewardItem>(MAX_REWARD_ITEM);

	public int AppareChance;
}
