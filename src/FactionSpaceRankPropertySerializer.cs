/*
 * Converts FactionSpaceRankProperty records and lists to and from stream data. It writes PlayerID,
 * PlayerLevel, PlayerName, RankScore and ShowHeroID in that order, and Read must consume them in
 * the same order. Every Read returns false at the first value the stream cannot supply.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionSpaceRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionSpaceRankPropertySerializer
{
	public static void Append(ViOStream OS, FactionSpaceRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.RankScore);
		OS.Append(value.ShowHeroID);
	}

	public static bool Read(ViIStream IS, out FactionSpaceRankProperty value)
	{
		// Allocated first, so a failed read yields a partly filled record and false.
		value = new FactionSpaceRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.RankScore)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionSpaceRankProperty value) where TStream : ViIStream
	{
		// The caller's value is assigned only after a successful read.
		FactionSpaceRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionSpaceRankProperty> list)
	{
		// Null writes count 0, so it reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionSpaceRankProperty> list)
	{
		// On a failed item the list holds the items read before it.
		list = new List<FactionSpaceRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionSpaceRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionSpaceRankProperty> list) where TStream : ViIStream
	{
		List<FactionSpaceRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
