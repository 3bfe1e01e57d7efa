/*
 * Serialises DayChargeRewardNode as MinValue followed by its RewardItems list, and lists of nodes
 * as a count followed by the nodes. Its Read methods use out parameters, which always assign a new
 * object or list, even when reading fails.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DayChargeRewardNode field by field; lists as a UInt32 count, then the items.</summary>
public static class DayChargeRewardNodeSerializer
{
	public static void Append(ViOStream OS, DayChargeRewardNode value)
	{
		OS.Append(value.MinValue);
		RewardItemsSerializer.Append(OS, value.RewardItemList);
	}

	public static bool Read(ViIStream IS, out DayChargeRewardNode value)
	{
		// If the reward list fails, value still holds the MinValue read before it.
		value = new DayChargeRewardNode();
		if (!IS.Read(out value.MinValue)) return false;
		if (!RewardItemsSerializer.Read(IS, out value.RewardItemList)) return false;
		return true;
	}

	public static void Append(ViOStream OS, List<DayChargeRewardNode> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DayChargeRewardNode> list)
	{
		list = new List<DayChargeRewardNode>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DayChargeRewardNode v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}
}
