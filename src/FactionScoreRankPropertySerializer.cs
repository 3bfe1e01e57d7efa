/*
 * Converts FactionScoreRankProperty records and lists to and from stream data. It writes
 * FactionLevel, FactionName, ShowHeroID and SpaceScore in that order and reads them back in the
 * same order. Every Read stops with false at the first value the stream cannot supply.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionScoreRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionScoreRankPropertySerializer
{
	public static void Append(ViOStream OS, FactionScoreRankProperty value)
	{
		OS.Append(value.FactionLevel);
		OS.Append(value.FactionName);
		OS.Append(value.ShowHeroID);
		OS.Append(value.SpaceScore);
	}

	public static bool Read(ViIStream IS, out FactionScoreRankProperty value)
	{
		// Allocated before reading, so on false the out value is a partly filled record rather
		// than null.
		value = new FactionScoreRankProperty();
		if (!IS.Read(out value.FactionLevel)) return false;
		if (!IS.Read(out value.FactionName)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		if (!IS.Read(out value.SpaceScore)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionScoreRankProperty value) where TStream : ViIStream
	{
		// Wraps the out overload and assigns the caller's reference only on success.
		FactionScoreRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionScoreRankProperty> list)
	{
		// Null writes count 0, the same as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionScoreRankProperty> list)
	{
		list = new List<FactionScoreRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionScoreRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionScoreRankProperty> list) where TStream : ViIStream
	{
		List<FactionScoreRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
