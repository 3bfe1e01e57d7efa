/*
 * Serialises ConsumeItems as ItemCount, ItemID and ItemType, in that order. Read must mirror that
 * order, and each Read returns false at the first field the stream cannot supply.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ConsumeItems field by field; lists as a UInt32 count, then the items.</summary>
public static class ConsumeItemsSerializer
{
	public static void Append(ViOStream OS, ConsumeItems value)
	{
		OS.Append(value.ItemCount);
		OS.Append(value.ItemID);
		OS.Append(value.ItemType);
	}

	public static bool Read(ViIStream IS, out ConsumeItems value)
	{
		// Created before reading, so a failed read still leaves a non-null, partly filled record
		// in value.
		value = new ConsumeItems();
		if (!IS.Read(out value.ItemCount)) return false;
		if (!IS.Read(out value.ItemID)) return false;
		if (!IS.Read(out value.ItemType)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ConsumeItems value) where TStream : ViIStream
	{
		ConsumeItems v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ConsumeItems> list)
	{
		int count = list == null ? 0 : list.Count;
		// A null list writes count 0; a null element inside a non-null list throws when Append
		// reads its fields.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ConsumeItems> list)
	{
		list = new List<ConsumeItems>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ConsumeItems v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ConsumeItems> list) where TStream : ViIStream
	{
		List<ConsumeItems> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
