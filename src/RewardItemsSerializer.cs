/*
 * Writes RewardItems as ItemCount, ItemID and ItemType, and reads them in that order. Lists carry
 * a UInt32 count first, and each item goes through the single-item methods.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RewardItems field by field; lists as a UInt32 count, then the items.</summary>
public static class RewardItemsSerializer
{
	public static void Append(ViOStream OS, RewardItems value)
	{
		OS.Append(value.ItemCount);
		OS.Append(value.ItemID);
		OS.Append(value.ItemType);
	}

	public static bool Read(ViIStream IS, out RewardItems value)
	{
		// RewardItems is a struct, so this starts from all-zero fields. A failed read returns
		// false with the fields read so far already set.
		value = new RewardItems();
		if (!IS.Read(out value.ItemCount)) return false;
		if (!IS.Read(out value.ItemID)) return false;
		if (!IS.Read(out value.ItemType)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref RewardItems value) where TStream : ViIStream
	{
		RewardItems v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RewardItems> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RewardItems> list)
	{
		// The list exists before the count is read, so callers always get a non-null list, which
		// is empty when the count is 0.
		list = new List<RewardItems>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RewardItems v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RewardItems> list) where TStream : ViIStream
	{
		List<RewardItems> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
