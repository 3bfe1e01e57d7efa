/// <summary>
/// Helpers for reward rows shown as lottery and shop prizes.
/// </summary>
public static class LotteryStruct_Extend
{
	// The prize's item name in the colour of its rank; empty for kinds that have no item name.
	public static string ItemName(RewardStruct.RewardNode node)
	{
		if (node == null)
		{
			return string.Empty;
		}
		return XLUtils.GetItemName((int)node.ItemID, (GameItemType)node.ItemType.Value);
	}
}
