/*
 * Writes a SingleChargeRewardProperty as ChargeID, then the RewardList through
 * RewardItemsSerializer, then RewardTimes, and reads it back in that order. RewardList carries its
 * own UInt32 count, so a list of these nests counts. Two entries with three rewards each write 2,
 * then for each entry its ChargeID, 3, the three rewards and its RewardTimes.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SingleChargeRewardProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SingleChargeRewardPropertySerializer
{
	public static void Append(ViOStream OS, SingleChargeRewardProperty value)
	{
		OS.Append(value.ChargeID);
		RewardItemsSerializer.Append(OS, value.RewardList);
		OS.Append(value.RewardTimes);
	}

	public static bool Read(ViIStream IS, out SingleChargeRewardProperty value)
	{
		value = new SingleChargeRewardProperty();
		if (!IS.Read(out value.ChargeID)) return false;
		// A failure inside the reward list fails this entry and, through the list loop, the whole
		// list read.
		if (!RewardItemsSerializer.Read(IS, out value.RewardList)) return false;
		if (!IS.Read(out value.RewardTimes)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref SingleChargeRewardProperty value) where TStream : ViIStream
	{
		SingleChargeRewardProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SingleChargeRewardProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SingleChargeRewardProperty> list)
	{
		list = new List<SingleChargeRewardProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SingleChargeRewardProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	/// <summary>
	/// The caller's list is replaced only when every entry reads.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref List<SingleChargeRewardProperty> list) where TStream : ViIStream
	{
		List<SingleChargeRewardProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
