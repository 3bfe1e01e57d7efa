/*
 * Binary serializer for ActicityRankProperty. It writes the rank type, then EndTime, then
 * StartTime, and reads them back in that same order, so End comes before Start in the stream.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ActicityRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ActicityRankPropertySerializer
{
	public static void Append(ViOStream OS, ActicityRankProperty value)
	{
		OS.Append(value.ActivityRankType);
		OS.Append(value.EndTime);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out ActicityRankProperty value)
	{
		value = new ActicityRankProperty();
		// Stops at the first failing field and returns false; the out value is already a new
		// instance by then.
		if (!IS.Read(out value.ActivityRankType)) return false;
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	/// <summary>
	/// Leaves the caller's value untouched when reading fails.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref ActicityRankProperty value) where TStream : ViIStream
	{
		ActicityRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ActicityRankProperty> list)
	{
		// A null list goes out as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ActicityRankProperty> list)
	{
		// The count is read as UInt32; a failed item returns false and keeps the earlier items.
		list = new List<ActicityRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ActicityRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ActicityRankProperty> list) where TStream : ViIStream
	{
		List<ActicityRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
