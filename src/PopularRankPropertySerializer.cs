/*
 * Converts PopularRankProperty records to and from a stream field by field in a fixed order. Lists
 * are written as a UInt32 count followed by that many records. The stream carries no field tags,
 * so the writer and the reader must agree on that order.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads PopularRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class PopularRankPropertySerializer
{
	public static void Append(ViOStream OS, PopularRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.PlayerPolular);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out PopularRankProperty value)
	{
		value = new PopularRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.PlayerPolular)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref PopularRankProperty value) where TStream : ViIStream
	{
		PopularRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<PopularRankProperty> list)
	{
		// A null list is written as count 0 and reads back as an empty list, not null; a list of
		// three items writes 3 and then three records.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<PopularRankProperty> list)
	{
		list = new List<PopularRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			PopularRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<PopularRankProperty> list) where TStream : ViIStream
	{
		List<PopularRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
