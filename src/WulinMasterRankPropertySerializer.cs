/*
 * Append writes nothing, and Read reads nothing and always returns true, since the type has no
 * fields; only the list forms touch the stream.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WulinMasterRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class WulinMasterRankPropertySerializer
{
	public static void Append(ViOStream OS, WulinMasterRankProperty value)
	{

	}

	public static bool Read(ViIStream IS, out WulinMasterRankProperty value)
	{
		value = new WulinMasterRankProperty();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WulinMasterRankProperty value) where TStream : ViIStream
	{
		WulinMasterRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WulinMasterRankProperty> list)
	{
		// Writing a list of two writes only the UInt32 2; a null list writes 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WulinMasterRankProperty> list)
	{
		list = new List<WulinMasterRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		// Each loop pass consumes no bytes, so a count of 2 yields two new objects after only the
		// count is read.
		for (UInt32 i = 0; i < count; ++i)
		{
			WulinMasterRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<WulinMasterRankProperty> list) where TStream : ViIStream
	{
		// Assigned to the ref argument only on success.
		List<WulinMasterRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
