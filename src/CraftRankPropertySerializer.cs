/*
 * Serialises CraftRankProperty with MaxCraftStage first and ServantID last. Read expects exactly
 * that order and returns false at the first missing field, and lists are a UInt32 count followed
 * by that many records.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads CraftRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class CraftRankPropertySerializer
{
	public static void Append(ViOStream OS, CraftRankProperty value)
	{
		OS.Append(value.MaxCraftStage);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ReachTime);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out CraftRankProperty value)
	{
		// Created up front, so a failed read hands back a record with only the fields before the
		// failure set.
		value = new CraftRankProperty();
		if (!IS.Read(out value.MaxCraftStage)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ReachTime)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref CraftRankProperty value) where TStream : ViIStream
	{
		CraftRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<CraftRankProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// Writes 0 for a null list, so a reader still finds a count.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<CraftRankProperty> list)
	{
		list = new List<CraftRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			CraftRankProperty v;
			// Stops at the first record that cannot be read; the records before it stay in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<CraftRankProperty> list) where TStream : ViIStream
	{
		List<CraftRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
