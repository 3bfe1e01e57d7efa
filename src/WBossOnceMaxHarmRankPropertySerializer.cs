/*
 * Append and Read must list the fields in the same order, since nothing on the wire names them, so
 * a new field goes into both at the same place. Every Read returns false at the first value the
 * stream lacks.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WBossOnceMaxHarmRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class WBossOnceMaxHarmRankPropertySerializer
{
	public static void Append(ViOStream OS, WBossOnceMaxHarmRankProperty value)
	{
		OS.Append(value.OnceMaxHarm);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ServantID);
		OS.Append(value.TotalFightPower);
	}

	public static bool Read(ViIStream IS, out WBossOnceMaxHarmRankProperty value)
	{
		// On failure the out value is a partly filled object, not null, so callers must check the
		// result.
		value = new WBossOnceMaxHarmRankProperty();
		if (!IS.Read(out value.OnceMaxHarm)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		if (!IS.Read(out value.TotalFightPower)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WBossOnceMaxHarmRankProperty value) where TStream : ViIStream
	{
		WBossOnceMaxHarmRankProperty v;
		// The ref form assigns only on success, so the caller's old value survives a failed read.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WBossOnceMaxHarmRankProperty> list)
	{
		// A null list writes count 0, so null and an empty list produce the same bytes.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WBossOnceMaxHarmRankProperty> list)
	{
		list = new List<WBossOnceMaxHarmRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			WBossOnceMaxHarmRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<WBossOnceMaxHarmRankProperty> list) where TStream : ViIStream
	{
		List<WBossOnceMaxHarmRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
