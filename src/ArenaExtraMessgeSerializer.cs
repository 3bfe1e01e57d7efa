/*
 * Binary serializer for ArenaExtraMessge. It writes rank, level, the RoleName string and then
 * TemplateID, and reads them back in the same order, returning false on the first failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ArenaExtraMessge field by field; lists as a UInt32 count, then the items.</summary>
public static class ArenaExtraMessgeSerializer
{
	public static void Append(ViOStream OS, ArenaExtraMessge value)
	{
		OS.Append(value.ArenaRank);
		OS.Append(value.PlayerLevel);
		OS.Append(value.RoleName);
		OS.Append(value.TemplateID);
	}

	public static bool Read(ViIStream IS, out ArenaExtraMessge value)
	{
		// Assigned first, so a failed read still yields a partly filled instance.
		value = new ArenaExtraMessge();
		if (!IS.Read(out value.ArenaRank)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.RoleName)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ArenaExtraMessge value) where TStream : ViIStream
	{
		// The caller's value changes only on success.
		ArenaExtraMessge v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ArenaExtraMessge> list)
	{
		// A null list writes count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ArenaExtraMessge> list)
	{
		// A failed item returns false and keeps the earlier items.
		list = new List<ArenaExtraMessge>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ArenaExtraMessge v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ArenaExtraMessge> list) where TStream : ViIStream
	{
		List<ArenaExtraMessge> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
