/*
 * Serialises DailyRechargeProperty with its scalars and its two RewardItems lists interleaved in
 * declaration order: FinalRewardCount, FinalRewardItemsList, ID, ResignMoney,
 * ResignRewardItemsList, StartEnd, StartTime. Read consumes the same sequence, so each nested list
 * count sits between the scalars around it.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DailyRechargeProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class DailyRechargePropertySerializer
{
	public static void Append(ViOStream OS, DailyRechargeProperty value)
	{
		OS.Append(value.FinalRewardCount);
		RewardItemsSerializer.Append(OS, value.FinalRewardItemsList);
		OS.Append(value.ID);
		OS.Append(value.ResignMoney);
		RewardItemsSerializer.Append(OS, value.ResignRewardItemsList);
		OS.Append(value.StartEnd);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out DailyRechargeProperty value)
	{
		value = new DailyRechargeProperty();
		if (!IS.Read(out value.FinalRewardCount)) return false;
		// FinalRewardCount is read separately from this list's own count; the code does not tie
		// the two together.
		if (!RewardItemsSerializer.Read(IS, out value.FinalRewardItemsList)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.ResignMoney)) return false;
		// A short second list fails the read after the first list, ID and ResignMoney are already
		// set.
		if (!RewardItemsSerializer.Read(IS, out value.ResignRewardItemsList)) return false;
		if (!IS.Read(out value.StartEnd)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DailyRechargeProperty value) where TStream : ViIStream
	{
		DailyRechargeProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DailyRechargeProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// A null list is written as 0 and reads back as an empty list.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DailyRechargeProperty> list)
	{
		list = new List<DailyRechargeProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DailyRechargeProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DailyRechargeProperty> list) where TStream : ViIStream
	{
		List<DailyRechargeProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
