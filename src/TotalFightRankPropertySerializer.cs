/*
 * Encodes a ranking row as PlayerID, PlayerLevel, PlayerName, ServantID and TotalFightPower,
 * untagged and in that order, so Read must take them back in the same order. Read quits with false
 * at the first failed field, leaving a partly filled object. The ref overloads assign only after
 * full success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads TotalFightRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class TotalFightRankPropertySerializer
{
	public static void Append(ViOStream OS, TotalFightRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ServantID);
		OS.Append(value.TotalFightPower);
	}

	public static bool Read(ViIStream IS, out TotalFightRankProperty value)
	{
		value = new TotalFightRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		if (!IS.Read(out value.TotalFightPower)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref TotalFightRankProperty value) where TStream : ViIStream
	{
		TotalFightRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<TotalFightRankProperty> list)
	{
		// Null becomes count 0 and reads back as an empty list; each element must be non-null,
		// since its fields are read directly.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<TotalFightRankProperty> list)
	{
		list = new List<TotalFightRankProperty>();
		UInt32 count;
		// Returns false at the first bad item, keeping the items already read in list.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			TotalFightRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<TotalFightRankProperty> list) where TStream : ViIStream
	{
		List<TotalFightRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
