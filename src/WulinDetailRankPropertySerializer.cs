/*
 * With no fields to carry, Append writes nothing, and Read consumes nothing and always succeeds,
 * so only lists leave bytes on the stream.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WulinDetailRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class WulinDetailRankPropertySerializer
{
	public static void Append(ViOStream OS, WulinDetailRankProperty value)
	{

	}

	public static bool Read(ViIStream IS, out WulinDetailRankProperty value)
	{
		// Always a new object, so the out value is never null.
		value = new WulinDetailRankProperty();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WulinDetailRankProperty value) where TStream : ViIStream
	{
		WulinDetailRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WulinDetailRankProperty> list)
	{
		// The count is the only content: a list of three writes just the UInt32 3, and reading it
		// back yields three fresh empty objects.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WulinDetailRankProperty> list)
	{
		list = new List<WulinDetailRankProperty>();
		UInt32 count;
		// Fails only when the count itself is missing.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			WulinDetailRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<WulinDetailRankProperty> list) where TStream : ViIStream
	{
		List<WulinDetailRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
