/*
 * Sends LevelLimitChargeGiftDataProperty into a ViOStream and back out of a ViIStream. Fields go
 * in the order ChargeRMB, ID, Level, and Read must take them in that same order. Read creates a
 * new object and returns false at the first field the stream cannot supply. The generic ref
 * overloads assign to the caller's variable only when reading succeeds.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads LevelLimitChargeGiftDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class LevelLimitChargeGiftDataPropertySerializer
{
	public static void Append(ViOStream OS, LevelLimitChargeGiftDataProperty value)
	{
		OS.Append(value.ChargeRMB);
		OS.Append(value.ID);
		OS.Append(value.Level);
	}

	public static bool Read(ViIStream IS, out LevelLimitChargeGiftDataProperty value)
	{
		value = new LevelLimitChargeGiftDataProperty();
		if (!IS.Read(out value.ChargeRMB)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.Level)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref LevelLimitChargeGiftDataProperty value) where TStream : ViIStream
	{
		LevelLimitChargeGiftDataProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<LevelLimitChargeGiftDataProperty> list)
	{
		// A null list is written as count 0 and reads back as an empty list, not as null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<LevelLimitChargeGiftDataProperty> list)
	{
		list = new List<LevelLimitChargeGiftDataProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			LevelLimitChargeGiftDataProperty v;
			// A failure part way through returns false, and the out list keeps the items read
			// before it.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<LevelLimitChargeGiftDataProperty> list) where TStream : ViIStream
	{
		List<LevelLimitChargeGiftDataProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
