/*
 * Append and Read must walk the five fields in the same order, since the stream carries no field
 * names; each Read returns false at the first value the stream lacks.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WudaoFightRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class WudaoFightRankPropertySerializer
{
	public static void Append(ViOStream OS, WudaoFightRankProperty value)
	{
		OS.Append(value.FightWinCount);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out WudaoFightRankProperty value)
	{
		// Created before reading, so a failed read still leaves a partly filled object in value.
		value = new WudaoFightRankProperty();
		if (!IS.Read(out value.FightWinCount)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WudaoFightRankProperty value) where TStream : ViIStream
	{
		// Assigns to the ref argument only when the whole record was read.
		WudaoFightRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WudaoFightRankProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WudaoFightRankProperty> list)
	{
		// The list is created before the count is read, so even a failed read returns a list
		// holding the records read so far.
		list = new List<WudaoFightRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			WudaoFightRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<WudaoFightRankProperty> list) where TStream : ViIStream
	{
		List<WudaoFightRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
