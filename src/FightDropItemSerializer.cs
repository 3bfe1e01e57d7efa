/*
 * Writes FightDropItem as ItemCount, BeOwner, ItemID and ItemType in that order, and reads them
 * back in the same order. The out Read leaves a partly filled object when the stream runs short.
 * The ref overloads copy into the caller only after every field and item was read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FightDropItem field by field; lists as a UInt32 count, then the items.</summary>
public static class FightDropItemSerializer
{
	public static void Append(ViOStream OS, FightDropItem value)
	{
		OS.Append(value.ItemCount);
		OS.Append(value.BeOwner);
		OS.Append(value.ItemID);
		OS.Append(value.ItemType);
	}

	public static bool Read(ViIStream IS, out FightDropItem value)
	{
		value = new FightDropItem();
		// The order must match Append field for field; reordering either side shifts every later
		// value.
		if (!IS.Read(out value.ItemCount)) return false;
		if (!IS.Read(out value.BeOwner)) return false;
		if (!IS.Read(out value.ItemID)) return false;
		if (!IS.Read(out value.ItemType)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FightDropItem value) where TStream : ViIStream
	{
		FightDropItem v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FightDropItem> list)
	{
		// Null and empty lists both write count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FightDropItem> list)
	{
		// If an item fails, the out list keeps the items read before it.
		list = new List<FightDropItem>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FightDropItem v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FightDropItem> list) where TStream : ViIStream
	{
		List<FightDropItem> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
