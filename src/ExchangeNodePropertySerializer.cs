/*
 * Serializes an ExchangeNodeProperty as GetItem, ID, NeedItem1, NeedItem2 and Times, handing the
 * three RewardItems fields to RewardItemsSerializer so their layout is defined there. Reading
 * follows the same order and returns false at the first field that fails, including a failure
 * inside a nested RewardItems read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ExchangeNodeProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ExchangeNodePropertySerializer
{
	public static void Append(ViOStream OS, ExchangeNodeProperty value)
	{
		RewardItemsSerializer.Append(OS, value.GetItem);
		OS.Append(value.ID);
		RewardItemsSerializer.Append(OS, value.NeedItem1);
		RewardItemsSerializer.Append(OS, value.NeedItem2);
		OS.Append(value.Times);
	}

	public static bool Read(ViIStream IS, out ExchangeNodeProperty value)
	{
		// value is created before reading, so after a failure it holds the fields read so far and
		// defaults for the rest.
		value = new ExchangeNodeProperty();
		if (!RewardItemsSerializer.Read(IS, out value.GetItem)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!RewardItemsSerializer.Read(IS, out value.NeedItem1)) return false;
		if (!RewardItemsSerializer.Read(IS, out value.NeedItem2)) return false;
		if (!IS.Read(out value.Times)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ExchangeNodeProperty value) where TStream : ViIStream
	{
		ExchangeNodeProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ExchangeNodeProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ExchangeNodeProperty> list)
	{
		list = new List<ExchangeNodeProperty>();
		UInt32 count;
		// A stream with a count but too few items fails part way, leaving list with only the items
		// that were complete.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ExchangeNodeProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ExchangeNodeProperty> list) where TStream : ViIStream
	{
		List<ExchangeNodeProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
