/*
 * Binary serializer for ArenaRankProperty. It writes ArenaRank, then the defence list as exactly
 * three records with no count, then the remaining six fields up to SuccessCount. Read keeps the
 * same order and stops with false at the first failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ArenaRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ArenaRankPropertySerializer
{
	public static void Append(ViOStream OS, ArenaRankProperty value)
	{
		OS.Append(value.ArenaRank);
		// Written through the fixed-size serializer, so these bytes carry no count prefix, unlike
		// the list forms below.
		ArenaDefencePropertyListSerializer.Append(OS, value.DefenceList);
		OS.Append(value.FightPower);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ServantTemplateID);
		OS.Append(value.SuccessCount);
	}

	public static bool Read(ViIStream IS, out ArenaRankProperty value)
	{
		value = new ArenaRankProperty();
		if (!IS.Read(out value.ArenaRank)) return false;
		// Replaces the defence list created by the constructor with the one read from the stream.
		if (!ArenaDefencePropertyListSerializer.Read(IS, out value.DefenceList)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantTemplateID)) return false;
		if (!IS.Read(out value.SuccessCount)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ArenaRankProperty value) where TStream : ViIStream
	{
		// The caller's value is replaced only on success.
		ArenaRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ArenaRankProperty> list)
	{
		// A null list writes count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ArenaRankProperty> list)
	{
		// A failed item returns false and keeps the items already read.
		list = new List<ArenaRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ArenaRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ArenaRankProperty> list) where TStream : ViIStream
	{
		List<ArenaRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
