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
		return XLUtils.GetItemName(node.ItemID, (GameItemType)node.ItemType.Value);
	}

	// What a draw of this lottery is paid with: the friend draw with friend points, every other
	// draw with YuanBao (as the draw reward window charges them).
	public static CostType GetCostType(this LotteryStruct lottery)
	{
		if (lottery.DropType == (int)DrawCardDAL.DropType.DropType_FRIEND)
		{
			return CostType.FriendPoint;
		}
		return CostType.Diamand;
	}
}
