/*
 * Binary serializer for AccumulateRewardDataProperty, whose only field is an action header written
 * and read through ActionHeaderPropertySerializer. Reads report failure by returning false.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads AccumulateRewardDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class AccumulateRewardDataPropertySerializer
{
	public static void Append(ViOStream OS, AccumulateRewardDataProperty value)
	{
		ActionHeaderPropertySerializer.Append(OS, value.ActionHeader);
	}

	public static bool Read(ViIStream IS, out AccumulateRewardDataProperty value)
	{
		// Assigned before reading, so the out value is a fresh instance even when a read fails
		// partway.
		value = new AccumulateRewardDataProperty();
		if (!ActionHeaderPropertySerializer.Read(IS, out value.ActionHeader)) return false;
		return true;
	}

	/// <summary>
	/// The caller's value is replaced only on success; on failure it keeps what it held.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref AccumulateRewardDataProperty value) where TStream : ViIStream
	{
		AccumulateRewardDataProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<AccumulateRewardDataProperty> list)
	{
		// A null list is written as count 0, so reading it back yields an empty list, not null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<AccumulateRewardDataProperty> list)
	{
		// If an item fails, false is returned and the list keeps the items read before it.
		list = new List<AccumulateRewardDataProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			AccumulateRewardDataProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<AccumulateRewardDataProperty> list) where TStream : ViIStream
	{
		List<AccumulateRewardDataProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
