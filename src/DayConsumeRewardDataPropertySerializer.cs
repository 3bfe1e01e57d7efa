/*
 * Serialises DayConsumeRewardDataProperty by handing its ActionHeader to
 * ActionHeaderPropertySerializer and its node list to DayChargeRewardNodeSerializer, header first.
 * Read follows the same order and fails if either part is short.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DayConsumeRewardDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class DayConsumeRewardDataPropertySerializer
{
	public static void Append(ViOStream OS, DayConsumeRewardDataProperty value)
	{
		ActionHeaderPropertySerializer.Append(OS, value.ActionHeader);
		DayChargeRewardNodeSerializer.Append(OS, value.DayChargeRewardList);
	}

	public static bool Read(ViIStream IS, out DayConsumeRewardDataProperty value)
	{
		value = new DayConsumeRewardDataProperty();
		// The out argument replaces the header object made by the field initialiser with the one
		// read from the stream.
		if (!ActionHeaderPropertySerializer.Read(IS, out value.ActionHeader)) return false;
		// Each node here also carries its own nested reward list and its own counts.
		if (!DayChargeRewardNodeSerializer.Read(IS, out value.DayChargeRewardList)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DayConsumeRewardDataProperty value) where TStream : ViIStream
	{
		DayConsumeRewardDataProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DayConsumeRewardDataProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// A null list is written as count 0.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DayConsumeRewardDataProperty> list)
	{
		list = new List<DayConsumeRewardDataProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DayConsumeRewardDataProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DayConsumeRewardDataProperty> list) where TStream : ViIStream
	{
		List<DayConsumeRewardDataProperty> v;
		// On failure the caller's list stays as it was; on success it is replaced by a new list.
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
