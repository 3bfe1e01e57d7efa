/*
 * Serialises DayChargeRewardDataProperty as CalcType, the DayChargeRewardNode list, EndTime, ID
 * and StartTime. The node list nests its own RewardItems lists, so one record can hold counts at
 * two depths. Read follows the same order and fails at the first gap.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DayChargeRewardDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class DayChargeRewardDataPropertySerializer
{
	public static void Append(ViOStream OS, DayChargeRewardDataProperty value)
	{
		OS.Append(value.CalcType);
		DayChargeRewardNodeSerializer.Append(OS, value.DayChargeRewardList);
		OS.Append(value.EndTime);
		OS.Append(value.ID);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out DayChargeRewardDataProperty value)
	{
		value = new DayChargeRewardDataProperty();
		if (!IS.Read(out value.CalcType)) return false;
		// Replaces the constructor's empty list with one read from the stream; each node reads its
		// MinValue and then its reward list.
		if (!DayChargeRewardNodeSerializer.Read(IS, out value.DayChargeRewardList)) return false;
		// EndTime comes before ID and StartTime in the stream, so both sides must keep that order.
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DayChargeRewardDataProperty value) where TStream : ViIStream
	{
		DayChargeRewardDataProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DayChargeRewardDataProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// A null list is written as count 0.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DayChargeRewardDataProperty> list)
	{
		list = new List<DayChargeRewardDataProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DayChargeRewardDataProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DayChargeRewardDataProperty> list) where TStream : ViIStream
	{
		List<DayChargeRewardDataProperty> v;
		// The caller's list is replaced only after a full read.
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
